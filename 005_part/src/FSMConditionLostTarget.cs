/// <summary>
/// 目标丢失
/// </summary>
public class FSMConditionLostTarget : FSMConditionBase
{
    public FSMConditionLostTarget(FSMConditionId conditionId) : base(conditionId)
    {
    }

    public override bool UpdateConditionHandler(Character owner)
    {
        // Delegates to the target manager; the default Pursue state maps this to Idle and tests it
        // last.
        return owner.TargetManager.LostTarget();
    }
}
