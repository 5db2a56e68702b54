/*
 * Base rank panel that shows a waiting tip until FillDatas gets a non-null list, then creates the
 * list's items in the scroll grid. Reset clears the items, so the next Show shows the tip again.
 */
using System.Collections;
using UnityEngine;

public class UIRankPage : MonoBehaviour
{
    [SerializeField]
    private DaldanexScrollGrid m_scrollGrid = null;

    [SerializeField]
    private GameObject m_waitingTips;

    /// <summary>
    /// Only FillDatas sets this and only Reset clears it; Show reads it to choose between the tip
    /// and the items.
    /// </summary>
    protected bool m_isReady = false;

    protected void ShowWaitingTips()
    {
        m_waitingTips.SetActive(true);
    }

    protected void HideWaitingTips()
    {
        m_waitingTips.SetActive(false);
    }

    protected void ClearAllItems()
    {
        NGUITools.DestroyChildren(m_scrollGrid.m_grid.transform);
    }

    void CreateItems<T>(IList rankList)where T : UIRankItem
    {
        m_scrollGrid.CreateChildren<T>((IList)rankList, null);
        m_scrollGrid.m_grid.Reposition();
        m_scrollGrid.m_scrollView.ResetPosition();
    }

    public virtual void Reset()
    {
        ClearAllItems();
        m_isReady = false;
    }

    public virtual void FillDatas<T>(IList rankList)where T : UIRankItem
    {
        // A null list leaves the ready flag and any existing items as they were.
        if (rankList == null)
            return;

        m_isReady = true;
        CreateItems<T>(rankList);
        HideWaitingTips();
    }

    public virtual void Show()
    {
        if (!m_isReady)
            ShowWaitingTips();
        else
            HideWaitingTips();

        gameObject.SetActive(true);
        StartCoroutine(DelayResposition());
    }

    IEnumerator DelayResposition()
    {
        // The grid is repositioned and scrolled back two frame ends after Show activates the
        // object, not in the same frame.
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        m_scrollGrid.m_grid.Reposition();
        m_scrollGrid.m_scrollView.ResetPosition();
    }

    public virtual void Hide()
    {
        gameObject.SetActive(false);
    }
}
