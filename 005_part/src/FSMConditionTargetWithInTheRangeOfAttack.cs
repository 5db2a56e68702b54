/// <summary>
/// 目标在射程之内
/// </summary>
public class FSMConditionTargetWithInTheRangeOfAttack : FSMConditionBase
{
    public FSMConditionTargetWithInTheRangeOfAttack(FSMConditionId conditionId) : base(conditionId)
    {
    }

    public override bool UpdateConditionHandler(Character owner)
    {
        // No search happens; this checks whatever target is already set on the owner. The default
        // Pursue and FindAssitTarget states move to Attack on it.
        var result = owner.TargetManager.JubgeTargetWithinTheRangeOfAttack();
        return result;
    }
}
