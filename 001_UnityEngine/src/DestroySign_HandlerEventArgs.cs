/*
 * Carries the stroll person that a DestroySign game event concerns.
 */
using UnityEngine;

public class DestroySign_HandlerEventArgs : GameEvent
{
    public StrollPeopleData m_peopleData;

    public DestroySign_HandlerEventArgs(StrollPeopleData data) : base(EEventType.DestroySign)
    {
        m_peopleData = data;
    }
}
