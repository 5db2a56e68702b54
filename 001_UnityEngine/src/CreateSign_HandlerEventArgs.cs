/*
 * Asks for a sign for one stroll person, carrying a target position and an offset as two separate
 * vectors.
 */
using UnityEngine;

public class CreateSign_HandlerEventArgs:GameEvent
{
    public StrollPeopleData m_peopleData;
    public Vector3 m_targetPosition;
    public Vector3 m_posOffset;

    public CreateSign_HandlerEventArgs(StrollPeopleData data, Vector3 targetPos, Vector3 offset) : base(EEventType.CreateSign)
    {
        m_peopleData = data;
        m_targetPosition = targetPos;
        m_posOffset = offset;
    }
}
