
/// <summary>
/// 攻击状态
/// </summary>
public class FSMStateAttack : FSMStateBase
{
    public FSMStateAttack(Character owner, FSMStateData stateData) : base(owner, stateData)
    {
    }

    public override void Enter()
    {
        base.Enter();
        // Movement is stopped before attacking begins.
        m_owner.StopMove();

        m_owner.AtkMgr.StartAttack();
    }

    public override void Update(int targetId, float deltaTime)
    {
        base.Update(targetId, deltaTime);

        // The target id from CharacterStateManager.Update is passed straight to the attack
        // manager.
        m_owner.AtkMgr.Update(targetId, deltaTime);
    }

    public override void Exit()
    {
        base.Exit();

        // This runs on every transition out of Attack, whichever condition caused it.
        m_owner.AtkMgr.StopAttack();
    }
}
