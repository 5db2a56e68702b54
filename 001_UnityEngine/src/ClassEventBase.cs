/*
 * Base for plain classes with event handlers: the constructor subscribes every pair from
 * GetUIEventMap, and the finalizer detaches them.
 */
using UnityEngine;

public class ClassEventBase
{
    public ClassEventBase()
    {
        // A virtual call from the base constructor runs a subclass override before that subclass's
        // constructor body.
        SysEventData[] uIEventMap = this.GetUIEventMap();
        for (int i = 0; i < uIEventMap.Length; i++)
        {
            GameSystem.EventMgr.AddListener(uIEventMap[i].m_key, uIEventMap[i].m_handle);
        }
    }

    ~ClassEventBase()
    {
        SysEventData[] uIEventMap = this.GetUIEventMap();
        for (int i = 0; i < uIEventMap.Length; i++)
        {
            GameSystem.EventMgr.DetachListener(uIEventMap[i].m_key, uIEventMap[i].m_handle);
        }
    }

    protected virtual SysEventData[] GetUIEventMap()
    {
        return new SysEventData[0];
    }
}
