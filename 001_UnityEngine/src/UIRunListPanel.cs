/*
 * Controls the run list, the column of placed action items. Between Awake and OnDestroy it listens
 * for the refresh-drag-item event and re-enables every item when it fires. It keeps the run button
 * and background colour matched to whether the list has children. It scrolls the list to keep a
 * given item in view, showing the arrows only while the content can scroll vertically.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIRunListPanel : MonoBehaviour {

    [SerializeField]
    private UITweener m_runListTweener;
    [SerializeField]
    private UIRunButton m_runButton;
    [SerializeField]
    private UISprite m_runListSprite;
    [SerializeField]
    private UISprite m_goUpArrow;
    [SerializeField]
    private UISprite m_goDownArrow;
    public UIAutoHeightGrid m_runListTable;
    public UIScrollView m_runListScrollView;
    public BoxCollider m_dragCollider;
    /// <summary>
    /// Default amount passed to UIScrollView.Scroll when the list follows an item.
    /// </summary>
    public float m_scroll = -2.0f;

    Color m_emptyColor = new Color(200 / 255f, 200 / 255f, 200 / 255f);

    void Awake()
    {
        AddSystemEvents();
    }

    void OnDestroy()
    {
        DetachedSystemEvents();
    }

    void AddSystemEvents()
    {
        GameSystem.EventMgr.AddListener((int)MAP_EVENTS.RefreshDragItem, ResetDragItems);
    }

    void DetachedSystemEvents()
    {
        GameSystem.EventMgr.DetachListener((int)MAP_EVENTS.RefreshDragItem, ResetDragItems);
    }

    void Start()
    {
        m_goUpArrow.gameObject.SetActive(false);
        m_goDownArrow.gameObject.SetActive(false);
    }

    //重置运行中的拖拽控件
    private bool ResetDragItems(IEvent evt)
    {
        UICountableDragItem dragItem = null;
        foreach (Transform item in m_runListTable.GetChildList())
        {
            // Each child of the table must carry UICountableDragItem, or this line throws.
            dragItem = item.GetComponent<UICountableDragItem>();
            dragItem.EnableDragItem();
        }
        return false;
    }

    /// <summary>
    /// 更新面板滚动
    /// </summary>
    /// <param name="itemTranform">控件节点</param>
    public void UpdateScrollView(Transform itemTranform, float itemHeigth = 0)
    {
        bool forceScroll = false;
        float tempScroll = m_scroll;
        float tempLength = 0;
        float panelHeight = m_runListScrollView.GetComponent<UIPanel>().height;
        Transform parent = itemTranform.parent;

        // An item whose grandparent is a scroll view lies in the list, so the panel heights up to
        // and including it are summed. Otherwise the item is measured in this panel's space, and
        // below -30 it forces a smaller scroll of -1.5.
        if (parent.parent.GetComponent<UIScrollView>() != null)
        {
            foreach (Transform item in m_runListTable.GetChildList())
            {
                UIPanel panel = item.GetComponent<UIPanel>();
                if (panel != null)
                {
                    tempLength += panel.height;
                }
                if (item == itemTranform)
                {
                    break;
                }
            }
        }
        else
        {
            Vector3 itemLocalPos = this.transform.InverseTransformPoint(itemTranform.position);
            if (itemLocalPos.y < -30)
            {
                tempScroll = -1.5f;
                forceScroll = true;
            }
        }

        if (m_runListScrollView.shouldMoveVertically)
        {
            SetArrowActive(true);
            m_runListScrollView.enabled = true;
            // Example: a view height of 300 and a summed height of 295 give 295 > 290, so the list
            // scrolls.
            if (tempLength > panelHeight - 10 || forceScroll)
            {
                m_runListScrollView.Scroll(tempScroll);
            }
        }
        else
        {
            // When the content fits, the list is reset, scrolling is disabled and the arrows are
            // hidden.
            m_runListScrollView.ResetPosition();
            m_runListScrollView.enabled = false;
            SetArrowActive(false);
        }
    }

    //检查运行栏中是否有控件
    public void CheckHasUIDragDropItem()
    {
        // childCount includes inactive children.
        if (m_runListTable.transform.childCount > 0)
        {
            m_runListSprite.color = Color.white;
            m_runButton.EnableRunButton();
        }
        else
        {
            m_runListSprite.color = m_emptyColor;
            m_runButton.DisableRunButton(null);
        }
    }

    /// <summary>
    /// 显示下方的锁
    /// </summary>
    public void ShowLock()
    {
        List<Transform> runItems = m_runListTable.GetChildList();
        for (int i = 0, max = runItems.Count; i < max; i++)
        {
            // Plays the lock animation on each item currently in the list.
            runItems[i].GetComponent<UICountableDragItem>().PlayLockAnim();
        }
    }

    // 设置滚动箭头
    public void SetArrowActive(bool active)
    {
        m_goUpArrow.gameObject.SetActive(active);
        m_goDownArrow.gameObject.SetActive(active);
    }

    public void MoveToLeft()
    {
        m_runListTweener.PlayForward();
    }

    public void MoveToRight()
    {
        m_runListTweener.PlayReverse();
    }
}
