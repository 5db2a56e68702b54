/*
 * Keeps a person at work for as many whole seconds as its vigor, then sets WorkFinish; for
 * example, a vigor of 3 finishes after 3 seconds. If the work cell is not useful on entry, the
 * type becomes DontHaveJob at once. StrollPeopleObj wires that case to a separate go-home state.
 * Vigor itself is not changed here.
 */
using UnityEngine;

public class MiniPeopleStateWork : MiniPeopleStateBase {

    protected override EMiniPeopleStateType StateType
    {
        get
        {
            return EMiniPeopleStateType.Work;
        }
    }

    protected override EAnimatorState AnimatorState
    {
        get
        {
            return EAnimatorState.obs;
        }
    }

    float m_timeCountDown;
    float m_leftWorkTimes;

    protected override void EnterStateInherit(StrollPeopleData stateData)
    {
        m_timeCountDown = 0;
        // Kept as a float, so a fractional vigor such as 2.5 needs three whole ticks before it
        // reaches zero or below.
        m_leftWorkTimes = m_stateData.m_vigor;

        if (!m_stateData.m_workCell.m_useful)
        {
            m_stateData.m_stateType = EMiniPeopleStateType.DontHaveJob;
        }
    }

    protected override void UpdateInherit()
    {
        // Skips counting once the type is WorkFinish or DontHaveJob.
        if (m_stateData.m_stateType != EMiniPeopleStateType.Work)
        {
            return;
        }

        m_timeCountDown += Time.deltaTime;

        // The loop drains every full second in the time carried over, so a frame longer than one
        // second still counts each tick, and the leftover fraction carries into the next frame.
        while (m_timeCountDown >= 1.0f)
        { 
            m_timeCountDown -= 1.0f;
            m_leftWorkTimes -= 1.0f;
            if (m_leftWorkTimes <= 0)
            {
                m_stateData.m_stateType = EMiniPeopleStateType.WorkFinish;
            }
        }
    }

}
