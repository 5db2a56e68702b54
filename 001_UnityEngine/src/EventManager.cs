/*
 * Keyed event bus: GameEventHandle delegates are registered under an int or EEventType key,
 * optionally tied to a GameObject, and TriggerEvent calls every listener for the event's key in
 * registration order. SysEventData pairs a key with a handle, and EventManagerData records whether
 * a listener is bound to a GameObject.
 */
using System.Collections.Generic;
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

    public EventManagerData(GameEventHandle handle, GameObject gameObj)
    {
        m_objRelate = true;
        m_handle = handle;
        m_gameObj = gameObj;
    }
}

/// <summary>
/// The event bus: listeners are kept per int key and called in the order they were added. A
/// listener tied to a GameObject is dropped once that object is destroyed.
/// </summary>
public class EventManager : GameSystem
{
    Dictionary<int, List<EventManagerData>> m_listeners = new Dictionary<int, List<EventManagerData>>();

    /// <summary>
    /// Get-or-create: a missing key gets an empty list added, so detaching from or triggering an
    /// unused key also leaves an entry in the dictionary.
    /// </summary>
    List<EventManagerData> Listeners(int key)
    {
        List<EventManagerData> list;
        if (!m_listeners.TryGetValue(key, out list))
        {
            list = new List<EventManagerData>();
            m_listeners.Add(key, list);
        }
        return list;
    }

    public void AddListener(int key, GameEventHandle handle)
    {
        Listeners(key).Add(new EventManagerData(handle));
    }

    public void AddListener(int key, GameEventHandle handle, GameObject gameObj)
    {
        Listeners(key).Add(new EventManagerData(handle, gameObj));
    }

    public void AddListener(EEventType key, GameEventHandle handle)
    {
        AddListener((int)key, handle);
    }

    public void DetachListener(int key, GameEventHandle handle)
    {
        // Removes every registration of this delegate under the key, including duplicates and
        // GameObject-bound ones.
        Listeners(key).RemoveAll(data => data.m_handle == handle);
    }

    public void DetachListener(EEventType key, GameEventHandle handle)
    {
        DetachListener((int)key, handle);
    }

    public void TriggerEvent(IEvent evt)
    {
        List<EventManagerData> list = Listeners(evt.GetKey());
        // Unity's null check is also true for destroyed objects, so listeners whose GameObject was
        // destroyed are pruned here before dispatch.
        list.RemoveAll(data => data.m_objRelate && data.m_gameObj == null);
        // Iterates a copy, so a handler can add or detach listeners for this key without breaking
        // the loop; such changes apply from the next trigger.
        foreach (EventManagerData data in list.ToArray())
        {
            data.m_handle(evt);
        }
    }
}
