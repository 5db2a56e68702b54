/*
 * Holds what a wait for an event needs: the event key, a wait time (m_defaultWaitTime unless
 * given), the received event and a state.
 */
using UnityEngine;

/// <summary>
/// 等待事件的数据：事件键、等待时间、收到的事件与状态
/// </summary>
public class EventWaiter
{
    public const float m_defaultWaitTime = 10f;
    public int m_eventKey;
    public float m_waitTime;
    public IEvent m_event;
    /// <summary>
    /// Neither constructor sets this, so it starts at the enum's default value.
    /// </summary>
    public EEventWaiterState m_state;
    
    public EventWaiter(int eventKey)
    {
        m_eventKey = eventKey;
        m_waitTime = m_defaultWaitTime;
        m_event = null;    
    }

    public EventWaiter(int eventKey, float waitTime)
    {
        m_eventKey = eventKey;
        m_waitTime = waitTime;
        m_event = null;
    }
}
