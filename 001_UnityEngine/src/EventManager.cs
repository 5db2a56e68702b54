using UnityEngine;

public struct SysEventData
{
    public int m_key;
    public GameEventHandle m_handle;

    public SysEventData(int key, GameEventHandle handle)
    {
        this.m_key = key;
        this.m_handle = handle;
    }

    /// <summary>
    /// Enum keys are stored as their int value.
    /// </summary>
    public SysEventData(EEventType key, GameEventHandle handle)
        : this((int)key, handle)
    {

    }
}

class EventManagerData
{
    public bool m_objRelate;
    public GameEventHandle m_handle;
    public GameObject m_gameObj;

    public EventManagerData(GameEventHandle handle)
    {
        m_objRelate = false;
        m_handle = handle;
        m_gameObj = null;
    }

    /// <summary>
    /// m_objRelate is true only in this constructor, marking data tied to a GameObject.
    /// </summary>
    public EventManagerData(GameEventHandle handle, GameObject gameObj)
    {
        m_objRelate = true;
        m_handle = handle;
        m_gameObj = gameObj;
    }
}
