/*
 * Shows a confirm dialog whose content group and OK/cancel callbacks come from the Show event, and
 * hides its label frame when the dialog is hidden.
 */
using UnityEngine;

public class UIMapEditorPopFrame : UIBase
{
    public DaldanexPopFrameSimpleLabel m_popFrameSimpleLabel;

    public GameObject m_exitObjs;
    public GameObject m_resetMapObjs;

    protected override SysEventData[] GetUIEventMap()
    {
        return new SysEventData[]
        {
            new SysEventData(SysEvent.UIMapEditorPopUp_Show,      Show),
            new SysEventData(SysEvent.UIMapEditorPopUp_Hide,      Hide),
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
        // The event parameter must be an object[] of {int type, OK delegate, cancel delegate}; any
        // other shape fails the casts. Type 0 shows the exit group, 2 the reset group, and any
        // other value shows neither.
        object[] objs = (object[])evt.GetParam1();
        int type = (int)objs[0];
        UIEventListener.VoidDelegate okAction = (UIEventListener.VoidDelegate)objs[1];
        UIEventListener.VoidDelegate cancelAction = (UIEventListener.VoidDelegate)objs[2];
        m_exitObjs.SetActive(type == 0);
        m_resetMapObjs.SetActive(type == 2);

        m_popFrameSimpleLabel.SetInfo("", "", okAction, cancelAction);
        m_popFrameSimpleLabel.Show();
    }

    protected override void OnHided(IEvent evt)
    {
        m_popFrameSimpleLabel.Hide();
    }

    void UIEvents()
    {

    }
}
