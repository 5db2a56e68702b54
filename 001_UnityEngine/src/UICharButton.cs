/*
 * Holds an icon, a name label and two buttons; when UIBase runs the start hook, each button's
 * click list is bound to its handler, and no system events are mapped.
 */
using UnityEngine;

public class UICharButton : UIBase 
{
    public DaldanexTexture m_icon;
    public DaldanexLabel m_name;
    public UIButton m_playerInfoBtn;
    public UIButton m_charInfoBtn;

    #region override
    protected override SysEventData[] GetUIEventMap()
    {
        return new SysEventData[]
        {
        };
    }

    protected override void OnAwaked()
    {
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
    }

    protected override void OnHided(IEvent evt)
    {
    }

    #endregion

    private void UIEvents()
    {
        // EventDelegate.Set replaces the onClick list rather than adding to it, so a repeated call
        // still leaves one handler per button.
        EventDelegate.Set(m_playerInfoBtn.onClick, OnClicked_OpenPlayerDetail);
        EventDelegate.Set(m_charInfoBtn.onClick, OnClicked_OpenCharDetail);
    }

    void OnClicked_OpenPlayerDetail()
    {
    }

    void OnClicked_OpenCharDetail()
    {
    }
}
