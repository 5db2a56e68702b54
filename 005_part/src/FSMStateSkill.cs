
/// <summary>
/// 技能状态
/// </summary>
public class FSMStateSkill : FSMStateBase
{
    public FSMStateSkill(Character owner, FSMStateData stateData) : base(owner, stateData)
    {
    }

    public override void Enter()
    {
        base.Enter();

        // Resetting the count first lets AttackTimesEnough start over when Attack resumes after
        // the skill.
        m_owner.AtkMgr.ClearAttackTimes();
        m_owner.StartSkillRandom();
    }
}
