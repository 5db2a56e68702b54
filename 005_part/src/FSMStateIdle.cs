/*
 * Every update replays the idle animation and requests a stop from the owner. Searching for
 * targets is left to Idle's conditions.
 */
using UnityEngine;

/// <summary>
/// 待机状态
/// </summary>
public class FSMStateIdle : FSMStateBase
{
    public FSMStateIdle(Character owner, FSMStateData stateData) : base(owner, stateData)
    {
    }

    public override void Update(int targetId, float deltaTime)
    {
        base.Update(targetId, deltaTime);
        m_owner.AnimationManager.PlayIdle();
        m_owner.StopMove();
    }
}
