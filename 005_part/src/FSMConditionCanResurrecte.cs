/*
 * Passes when the owner's m_canResurrecte flag is set; the default Death state maps this condition
 * to Resurrecte.
 */
using UnityEngine;

/// <summary>
/// 可以复活
/// </summary>
public class FSMConditionCanResurrecte : FSMConditionBase
{

    public FSMConditionCanResurrecte(FSMConditionId conditionId) : base(conditionId)
    {
    }

    public override bool UpdateConditionHandler(Character owner)
    {
        return owner.m_canResurrecte;
    }
}
