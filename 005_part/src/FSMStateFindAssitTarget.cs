/*
 * Adds no movement or attack of its own. Under the default data, the range of the stored target
 * sends it to Pursue or Attack, and HpIsZero sends it to Death.
 */
using UnityEngine;

/// <summary>
/// 寻找支援目标
/// </summary>
public class FSMStateFindAssitTarget : FSMStateBase
{
    public FSMStateFindAssitTarget(Character owner, FSMStateData stateData) : base(owner, stateData)
    {
    }

    public override void Update(int targetId, float deltaTime)
    {
        base.Update(targetId, deltaTime);
        var creatureId = m_owner.TargetManager.CurTarget;
    }
}
