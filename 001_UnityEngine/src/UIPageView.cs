/*
 * Pages through the children of a grid inside a scroll view, snapping to each page with a
 * SpringPanel. InitPages takes the grid's children as the page list. Button clicks and the end of
 * a drag both go to ChangePage, which clamps the index, stores it as the current page, fires the
 * first or last page callbacks and starts a coroutine. After the frame ends, that coroutine
 * springs the scroll view to the page and updates the buttons and the label. Paging does nothing
 * until InitPages has filled the list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 简易翻页
/// </summary>
public class UIPageView : MonoBehaviour
{
    public delegate void VoidDelegate();
    public delegate void IntDelegate(int page);

    // 滑动多少距离触发翻页
    public float m_effortsFlip = 200f;
    // 弹簧系数
    public float m_sprintStrenght = 13f;
    // 当前页的位置
    private Vector3 m_curPagePos = Vector3.zero;

    public UIGrid m_uiGrid;
    public UIScrollView m_scrollView;
    // 前翻按钮
    public UIButton m_prePage;
    // 后翻按钮
    public UIButton m_nextPage;
    public DaldanexLabel m_indexLabel;

    public VoidDelegate OnFirstPage; // 翻到首页时调用
    public VoidDelegate OnLastPage; // 翻到尾页时调用

    private List<Transform> m_pages = null;
    private int m_curPage = 0;
    private bool isHorizontal;
    private IntDelegate m_onSprintFinished;

    void Awake()
    {
        // Read once here, so later changes to the movement setting are not seen; it picks whether
        // drag offsets use x or y.
        isHorizontal = m_scrollView.movement == UIScrollView.Movement.Horizontal;
    }

    void Start()
    {
        UIEvent();
    }

    private void UIEvent()
    {
        UIEventListener.Get(m_prePage.gameObject).onClick = (x) =>
        {
            ChangePage(m_curPage - 1);
        };
        UIEventListener.Get(m_nextPage.gameObject).onClick = (x) =>
        {
            ChangePage(m_curPage + 1);
        };
    }

    public void InitPages()
    {
        // The list is taken from the grid's children at the time of the call, so call this again
        // after pages are added or removed.
        m_pages = m_uiGrid.GetChildList();
    }

    public void ResetPages()
    {
        m_curPage = 0;
        if (m_pages != null)
        {
            // After clearing, ChangePage ignores every request until InitPages runs again.
            m_pages.Clear();
        }
        m_prePage.gameObject.SetActive(false);
        m_nextPage.gameObject.SetActive(false);
    }

    public void SetOnSpringFinished(IntDelegate onSprintFinished)
    {
        // Replaces any existing onFinished handler, and needs a SpringPanel already on the scroll
        // view.
        m_scrollView.GetComponent<SpringPanel>().onFinished = OnSpringFinished;
        m_onSprintFinished = onSprintFinished;
    }

    public void ResetPagesPosition()
    {
        ChangePage(0);
        m_uiGrid.transform.localPosition = Vector3.zero;
    }

    private void OnDragBegin()
    {
        // Baseline that OnDragEnd measures the drag distance against.
        m_curPagePos = m_scrollView.transform.localPosition;
        Debugger.LogDebug("[devA] OnDragBegin() m_curPagePos = {0}", m_curPagePos);
    }

    private void OnDragEnd()
    {
        Vector3 offsetDir = m_scrollView.transform.localPosition - m_curPagePos;
        float offset = isHorizontal ? offsetDir.x : offsetDir.y;
        Debugger.LogDebug("[devA] OnDragEnd()  offset = {0}", offset);

        // With m_effortsFlip at 200, a panel moved +250 turns back a page, -250 turns forward, and
        // ±150 springs back to the current page.
        if (Mathf.Abs(offset) > m_effortsFlip)
        {
            if (offset > 0.0f)
            {
                Debugger.LogDebug("[devA] Previous Page");
                ChangePage(m_curPage - 1);
            }
            else
            {
                Debugger.LogDebug("[devA] Next Page");
                ChangePage(m_curPage + 1);
            }
        }
        else
        {
            Debugger.LogDebug("[devA] 保持当前页");
            ChangePage(m_curPage);
        }
    }

    // 翻页到指定位置
    private void ChangePage(int pageIndex)
    {
        if (m_pages != null && m_pages.Count > 0)
        {
            Debugger.LogWarning("[devA] ChangePage()  curPageIndex = {0} pageIndex = {1}", m_curPage, pageIndex);

            // 保证合法性
            pageIndex = Mathf.Clamp(pageIndex, 0, (m_pages.Count - 1));
            Transform target = m_pages[pageIndex];
            Debugger.LogDebug("[devA] target.localPosition = {0}", target.localPosition);

            m_curPage = pageIndex;
            StartCoroutine(UpdatePosition(target.localPosition));

            // These callbacks fire at once, before the coroutine starts the spring.
            if (m_curPage == 0 && OnFirstPage != null)
            {
                OnFirstPage.Invoke();
            }
            if (m_curPage == (m_pages.Count - 1) && OnLastPage != null)
            {
                OnLastPage.Invoke();
            }
        }
    }

    // 实际位置修改，等到一帧之后
    private IEnumerator UpdatePosition(Vector3 pos)
    {
        yield return new WaitForEndOfFrame();

        // The target is negated to bring the page to the origin: a page at (400,0,0) gives a panel
        // target of (-400,0,0).
        SpringPanel.Begin(m_scrollView.gameObject, pos * -1, m_sprintStrenght);

        Debugger.LogDebug("[devA] ChangePage()  curPageIndex = {0}", m_curPage);
        // 检测是否改出前后翻页按钮
        if (m_prePage != null)
        {
            // Each button shows only when there is more than one page and a page exists in its
            // direction.
            m_prePage.gameObject.SetActive(m_curPage > 0 && m_pages.Count > 1);
        }
        if (m_nextPage != null)
        {
            m_nextPage.gameObject.SetActive(m_curPage < m_pages.Count - 1 && m_pages.Count > 1);
        }
        if (m_indexLabel != null)
        {
            // Shows the zero-based page index.
            m_indexLabel.Text = m_curPage.ToString();
        }
    }

    private void OnSpringFinished()
    {
        if (m_onSprintFinished != null)
        {
            m_onSprintFinished(m_curPage);
        }
    }
}
