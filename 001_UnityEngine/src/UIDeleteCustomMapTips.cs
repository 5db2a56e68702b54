/*
 * Shows and hides a pop-up frame in response to events. ShowPopFrame carries a PopFrameData whose
 * title, content and confirm and cancel callbacks go to the frame before it is shown.
 * HidePopFremeOfSure hides the frame. The panel hides itself on start, and hiding the panel also
 * hides the frame.
 */
using UnityEngine;

public class UIDeleteCustomMapTips : UIBase
{
    public DaldanexPopFrameSimpleLabel m_popFrame;

    protected override SysEventData[] GetUIEventMap()
    {
        return new SysEventData[]
        {
            new SysEventData(EGameEventID.ShowPopFrame, ShowFrame),
            new SysEventData(EGameEventID.HidePopFremeOfSure, HideFrame)
        };
    }

    protected override void OnStarted()
    {
        UIEvents();
        Hide(null);
    }

    protected override void OnDestroyed()
    {
    }

    protected override void OnShowed(IEvent evt)
    {
    }

    protected override void OnHided(IEvent evt)
    {
        m_popFrame.Hide();
    }

    private bool ShowFrame(IEvent evt)
    {
        // The event's first parameter must be a PopFrameData, or this cast throws.
        PopFrameData data = (PopFrameData)evt.GetParam1();
        m_popFrame.SetInfo(data.m_title, data.m_content, data.m_confirm, data.m_cancel);
        m_popFrame.Show();
        return true;
    }

    private bool HideFrame(IEvent evt)
    {
        m_popFrame.Hide();
        return true;
    }

    private void UIEvents()
    {
    }
}

/// <summary>
/// Carries the texts and the two click callbacks that ShowFrame passes to the frame's SetInfo.
/// </summary>
public class PopFrameData
{
    public string m_title;
    public string m_content;
    public UIEventListener.VoidDelegate m_confirm;
    public UIEventListener.VoidDelegate m_cancel;

    public PopFrameData(string title, string content, UIEventListener.VoidDelegate confirm, UIEventListener.VoidDelegate cancel)
    {
        m_title = title;
        m_content = content;
        m_confirm = confirm;
        m_cancel = cancel;
    }
}
