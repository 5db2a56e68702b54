/*
 * Adds no behaviour of its own, so only its conditions act; under the default data it leaves at
 * its first check.
 */
using UnityEngine;

/// <summary>
/// 被伤害
/// </summary>
public class FSMStateBeDamage : FSMStateBase
{
    public FSMStateBeDamage(Character owner, FSMStateData stateData) : base(owner, stateData)
    {
    }

    public override void Update(int targetId, float deltaTime)
    {
        base.Update(targetId, deltaTime);
    }
}
