/// <summary>
/// 被击条件
/// </summary>
public class FSMConditionBeDamage : FSMConditionBase
{
    public FSMConditionBeDamage(FSMConditionId conditionId) : base(conditionId)
    {
    }

    public override bool UpdateConditionHandler(Character owner)
    {
        // This returns false every time, so mappings keyed on this condition never trigger a
        // transition.
        return false;
    }
}
