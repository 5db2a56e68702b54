/*
 * Rests for as many seconds as the person is short of VigorMax, then calls Rest on the data and
 * sets RestFinish. For example, with VigorMax 10 and vigor 4 the wait is 6 seconds. A wait of zero
 * or less finishes on the first update.
 */
using UnityEngine;

public class MiniPeopleStateRest : MiniPeopleStateBase {
    protected override EMiniPeopleStateType StateType
    {
        get
        {
            return EMiniPeopleStateType.Rest;
        }
    }

    protected override void EnterStateInherit(StrollPeopleData stateData)
    {
        m_restTimeMax = m_stateData.VigorMax - m_stateData.m_vigor;
        m_restTime = 0f;
    }

    protected override void UpdateInherit()
    {
        // Nothing runs once the type has moved past Rest, so Rest is called only once per entry.
        if (m_stateData.m_stateType != EMiniPeopleStateType.Rest)
        {
            return;
        }
        m_restTime += Time.deltaTime;
        if (m_restTime >= m_restTimeMax)
        {
            m_restTime = 0;
            m_stateData.Rest();
            m_stateData.m_stateType = EMiniPeopleStateType.RestFinish;
        }
    }

    private float m_restTime;
    private float m_restTimeMax;
}
