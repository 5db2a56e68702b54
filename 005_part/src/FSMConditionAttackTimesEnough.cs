/// <summary>
/// 攻击次数足够
/// </summary>
public class FSMConditionAttackTimesEnough : FSMConditionBase
{
    public FSMConditionAttackTimesEnough(FSMConditionId conditionId) : base(conditionId)
    {
    }

    public override bool UpdateConditionHandler(Character owner)
    {
        // The count of 3 is fixed here; FSMStateSkill clears the attack count when it is entered.
        return owner.AtkMgr.JudgeAttackTimesEnough(3);
    }
}
