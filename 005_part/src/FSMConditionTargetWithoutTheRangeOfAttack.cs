/// <summary>
/// 目标在射程之外
/// </summary>
public class FSMConditionTargetWithoutTheRangeOfAttack : FSMConditionBase
{
    public FSMConditionTargetWithoutTheRangeOfAttack(FSMConditionId conditionId) : base(conditionId)
    {
    }

    public override bool UpdateConditionHandler(Character owner)
    {
        // This negates the range check on the stored target; the default Attack and
        // FindAssitTarget states then move to Pursue.
        var result = !owner.TargetManager.JubgeTargetWithinTheRangeOfAttack();
        return result;
    }
}
