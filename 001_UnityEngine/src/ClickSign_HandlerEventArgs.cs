/*
 * Carries one stroll person's data in a ClickSign game event.
 */
using UnityEngine;

public class ClickSign_HandlerEventArgs : GameEvent
{
    public StrollPeopleData m_peopleData;

    public ClickSign_HandlerEventArgs(StrollPeopleData data) : base(EEventType.ClickSign)
    {
        m_peopleData = data;
    }
}
