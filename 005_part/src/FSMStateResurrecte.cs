/*
 * Waits out the owner's resurrection delay, then calls Resurrection once. Enter resets the timer
 * and re-arms the one-shot flag. Update adds deltaTime only while the owner's m_canResurrecte is
 * set, so the timer pauses while it is false. For example, with m_resurrecteTime 3 and updates of
 * 1.0, Resurrection fires on the third update, and the flag stops it repeating. Under the default
 * data the state leaves when the animation ends.
 */
using UnityEngine;

/// <summary>
/// 复活状态
/// </summary>
public class FSMStateResurrecte : FSMStateBase
{
    public bool m_canResurrecte
    {
        get
        {
            return m_owner.m_canResurrecte;
        }
    }

    public float m_resurrecteTime
    {
        get
        {
            return m_owner.m_resurrecteTime;
        }
    }

    /// <summary>
    /// 是否在复活中
    /// </summary>
    public bool m_isResurrecting;
    /// <summary>
    /// 是否在复活中的时间获取
    /// </summary>
    private float m_isResurrectingTimeCur;
    /// <summary>
    /// 是否已经复活
    /// </summary>
    private bool m_alreadyResurrected;

    public FSMStateResurrecte(Character owner, FSMStateData stateData) : base(owner, stateData)
    {
    }

    public override void Enter()
    {
        base.Enter();

        m_isResurrectingTimeCur = 0;
        // True here means Resurrection has not been called yet during this visit.
        m_alreadyResurrected = true;
    }

    public override void Update(int targetId, float deltaTime)
    {
        base.Update(targetId, deltaTime);

        if (m_canResurrecte)
        {
            m_isResurrectingTimeCur += deltaTime;
            // The timer keeps growing after this point; only the flag below stops a second call.
            if (m_isResurrectingTimeCur >= m_resurrecteTime)
            {
                if (m_alreadyResurrected)
                {
                    //复活
                    m_alreadyResurrected = false;
                    m_owner.Resurrection();
                }
            }
        }
    }
}
