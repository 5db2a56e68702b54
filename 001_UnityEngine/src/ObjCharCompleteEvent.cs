/*
 * Save record for one event, counting how many times each of the event's two options was
 * completed.
 */
using System;

[Serializable]
public class ObjCharCompleteEvent
{
    public int m_eventId;
    public int m_option1CompleteTimes;       //完成次数(主线事件需要完成 N次后才出现)
    public int m_option2CompleteTimes;

    public ObjCharCompleteEvent() { }
    public ObjCharCompleteEvent(int eventId)
    {
        m_eventId = eventId;
    }
}
