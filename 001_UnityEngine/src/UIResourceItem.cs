/*
 * Shows one resource's icon and the count held in the saved bag, and refreshes the count whenever
 * the resource-update event fires. Show must run first to set the resource ID. Each of the two
 * buttons only logs a warning when clicked.
 */
using UnityEngine;

public class UIResourceItem : MonoBehaviour
{
    public UITexture m_icon;
    public DaldanexLabel m_countString;
    public UIButton m_tipsBtn;
    public UIButton m_buyBtn;
    public DaldanexLabel m_addCount;
    public TweenAlpha m_addItemTween;

    private int m_resourceID;

    private void Awake()
    {
        SystemAddEvents();
    }

	/// <summary>
	/// Buttons are wired in Start and only when assigned, and EventDelegate.Set replaces any
	/// handlers already on the button.
	/// </summary>
	private void Start ()
    {
        UIEvents();
	}

    private void OnEnable()
    {
    }

    private void OnDestroy()
    {
        SystemDetachEvents();
    }

    private void UIEvents()
    {
        if (m_tipsBtn != null)
        {
            EventDelegate.Set(m_tipsBtn.onClick, OnClicked_ShowTips);
        }

        if (m_buyBtn != null)
        {
            EventDelegate.Set(m_buyBtn.onClick, OnClicked_OpenShop);
        }
    }

    private void OnClicked_ShowTips()
    {
        Debugger.LogWarning("[selranor] 点击Tips按钮");
    }

    private void OnClicked_OpenShop()
    {
        Debugger.LogWarning("[selranor] 点击充值按钮");
    }

    private void SystemAddEvents()
    {
        GameSystem.EventMgr.AddListener((int)EGameEvent.EGameEvent_UpdateResource, OnUpdateResourceEvent);
    }

    private void SystemDetachEvents()
    {
        GameSystem.EventMgr.DetachListener((int)EGameEvent.EGameEvent_UpdateResource, OnUpdateResourceEvent);
    }

    private bool OnUpdateResourceEvent(IEvent evt)
    {
        SetResourceItemCount();
        return false;
    }

    public void Show(int resourceID)
    {
        m_resourceID = resourceID;
        ITEMS_DATA itemData = DICT_ITEMS.Para[m_resourceID];

        m_icon.mainTexture = ResLoader.Load<Texture>(itemData.ICON);

        SetResourceItemCount();
    }

    /// <summary>
    /// A nonzero addCount shows a plus label (3 gives "+3"), replays the fade tween from its start,
    /// and then refreshes the total.
    /// </summary>
    private void UpdateResourceCount(int addCount = 0)
    {
        if (addCount != 0)
        {
            m_addCount.Text = string.Format("+{0}", addCount);

            m_addItemTween.ResetToBeginning();
            m_addItemTween.PlayForward();

            m_addCount.gameObject.SetActive(true);
        }

        SetResourceItemCount();
    }

    /// <summary>
    /// Reads the count from the saved bag, adding an entry through AddNormalItem first when the ID
    /// has none. In both cases the item's new flag is cleared, so showing the count marks it as
    /// seen.
    /// </summary>
    private void SetResourceItemCount()
    {
        ObjItem item = Singleton<GameSaver>.Instance.Recoder.Bag.FindItem(m_resourceID);
        if (item == null)
        {
            item = Singleton<GameSaver>.Instance.Recoder.Bag.AddNormalItem(m_resourceID);
        }
        item.IsNew = false;

        m_countString.Text = item.Count.ToString();
    }
}
