/*
 * Shows the icon, name and description of the handbook entry carried by HandBookItemSelected. When
 * the event carries no entry, as happens when a tab has nothing owned, it hides its icon, text and
 * background.
 */
using UnityEngine;
public class UIHandBookDetail : UIBase
{
    public DaldanexIcon m_icon;
    public DaldanexLabel m_detail;
    public UITexture m_bg1;
    protected override SysEventData[] GetUIEventMap()
    {
        return new[]
        {
            new SysEventData((int)EUiEvents.HandBookItemSelected, Show),
        };
    }
    protected override void OnStarted()
    {
        UIEvents();
    }

    protected override void OnDestroyed()
    {

    }

    protected override void OnShowed(IEvent evt)
    {
        // A null event or null param1 hides the panel parts instead of leaving stale data visible.
        if (evt == null || evt.GetParam1() == null)
        {
            SetActive(false);
            return;
        }
        HandBookItem item = (HandBookItem)evt.GetParam1();
        Debugger.LogDebug("[kiro] 选中物品ID是:{0}", item.m_ID);
        m_icon.IconPath = item.m_icon;
        m_icon.Name = item.m_name;
        m_detail.Text = item.m_description;
        SetActive(true);
    }

    protected override void OnHided(IEvent evt)
    {
    }
    private void SetActive(bool b)
    {
        m_icon.gameObject.SetActive(b);
        m_detail.gameObject.SetActive(b);
        m_bg1.gameObject.SetActive(b);
    }
    //UI事件
    private void UIEvents()
    {
    }
}
