/*
 * Button that opens a popout by firing ShowPopout event args, and stays hidden until the function
 * it belongs to is unlocked. In OnAwaked it registers the listeners from GetUIEventMap_, hooks its
 * click handler, and sets its visibility from the saved system values. OnDestroyed detaches the
 * same listeners. Subclasses change its behaviour by overriding ClickArgs,
 * OnClickHideBusinessmanUI, GetUIEventMap_ and BtnOnClickListener.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[UnityEngine.RequireComponent(typeof(Button))]
public class UIPopoutButton : UIBase
{
    Button m_btn;
    public CanvasGroup m_canvasGroup;

    public EPopoutType m_popoutType;
    public ETeacherOpenFunctionType m_openType;

    /// <summary>
    /// A new args object is built on each click, carrying the popout type set on the component.
    /// </summary>
    public virtual ShowPopout_HandlerEventArgs ClickArgs
    {
        get { return new ShowPopout_HandlerEventArgs(m_popoutType); }
    }

    public virtual bool OnClickHideBusinessmanUI
    {
        get { return true; }
    }

    protected override void OnAwaked()
    {
        List<SysEventData> _map = GetUIEventMap_();
        foreach (var item in _map)
        {
            GameSystem.EventMgr.AddListener(item.m_key, item.m_handle);
        }

        // m_btn is set the first time through, so a later call to OnAwaked adds no second click
        // listener.
        if (m_btn == null)
        {
            m_btn = GetComponent<Button>();
            if (m_btn)
            {
                m_btn.onClick.AddListener(BtnOnClickListener);
            }
        }

        bool systemOpen = Singleton<GameSaver>.Instance.Recoder.m_systemValue.ContainsFunc(m_openType);

        if (m_canvasGroup)
        {
            // The canvas group's object is toggled when one is assigned. Otherwise this object is
            // toggled.
            TT2Helper.SetGameObjectActive(m_canvasGroup, systemOpen);
        }
        else
        {
            TT2Helper.SetGameObjectActive(gameObject, systemOpen);
        }
    }

    protected override void OnDestroyed()
    {
        // The list is rebuilt for detaching. Its handlers are delegates to the same instance
        // methods, so they compare equal to the ones added in OnAwaked.
        List<SysEventData> _map = GetUIEventMap_();
        foreach (var item in _map)
        {
            GameSystem.EventMgr.DetachListener(item.m_key, item.m_handle);
        }
    }

    /// <summary>
    /// Sealed, so subclasses add their events through GetUIEventMap_, which this class registers
    /// itself in OnAwaked.
    /// </summary>
    protected sealed override SysEventData[] GetUIEventMap()
    {
        return new SysEventData[] { new SysEventData(EEventType.OpenNewFunc, OpenNewFunc) };
    }

    protected virtual List<SysEventData> GetUIEventMap_()
    {
        return new List<SysEventData>();
    }

    bool OpenNewFunc(IEvent evt)
    {
        OpenNewFuncArgs _args = evt as OpenNewFuncArgs;
        // This handler only ever shows the button, never hides it. Unlocks of any other function
        // type are ignored, and it always returns true.
        if (_args.m_type == m_openType)
        {
            if (m_canvasGroup)
            {
                TT2Helper.SetGameObjectActive(m_canvasGroup, true);
            }
            else
            {
                TT2Helper.SetGameObjectActive(gameObject, true);
            }
        }
        return true;
    }

    protected virtual void BtnOnClickListener()
    {
        // Deselection happens first, then the optional businessman hide, and the popout event is
        // fired last.
        TT2ControlCenter.Instance.CancelSelectBuilding();
        if (OnClickHideBusinessmanUI)
        {
            TT2ControlCenter.Instance.HideBusinessman();
        }
        GameSystem.EventMgr.TriggerEvent(ClickArgs);
    }
}
