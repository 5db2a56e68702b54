/*
 * The inverse of FSMConditionCanResurrecte, passing when m_canResurrecte is false; the default
 * Death state maps this condition to CharacterOver.
 */
using UnityEngine;

/// <summary>
/// 不可以复活
/// </summary>
public class FSMConditionCannotResurrecte : FSMConditionBase
{
    public FSMConditionCannotResurrecte(FSMConditionId conditionId) : base(conditionId)
    {
    }

    public override bool UpdateConditionHandler(Character owner)
    {
        return !owner.m_canResurrecte;
    }
}
