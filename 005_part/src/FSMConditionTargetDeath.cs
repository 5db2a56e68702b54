/// <summary>
/// 目标是否死亡
/// </summary>
public class FSMConditionTargetDeath : FSMConditionBase
{
    public FSMConditionTargetDeath(FSMConditionId conditionId) : base(conditionId)
    {
    }

    public override bool UpdateConditionHandler(Character owner)
    {
        // This checks the target already stored, without searching; the default Pursue and Attack
        // states go to Idle on it.
        return owner.TargetManager.IsTargetDeath();
    }
}
