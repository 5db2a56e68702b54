/// <summary>
/// Ranged normal attack that follows the same phase cycle as the melee attack but has no
/// attack-start phase. The prepare-start step hands the projectile spawn to the attack animation's
/// callback, and the Attacking step moves straight on to recovery. Damage and the attack count are
/// handled by the owner's attack manager when the projectile lands, not by this class.
/// </summary>
public class AttackBaseFar : AttackBase
{
    public AttackBaseFar(int ownerId) : base(ownerId)
    {

    }

    public override void Update(int targetId, float deltaTime)
    {
        base.Update(targetId, deltaTime);

        Character target = TargetHelper.GetCharacter(targetId);
        if (target == null)
        {
            return;
        }

        switch (m_enumAttackTimeState)
        {
            case EnumAttackTimeState.None:
                {
                    m_enumAttackTimeState = EnumAttackTimeState.AttackPrepareStart;
                }

                break;
            case EnumAttackTimeState.AttackPrepareStart:
                {
                    FarAttackPrepareStart(targetId);
                }
                break;
            case EnumAttackTimeState.AttackPrepare:
                {
                    FarAttackPrepare(targetId, deltaTime);
                }
                break;
            case EnumAttackTimeState.Attacking:
                {
                    FarAttacking(targetId);
                }
                break;
            case EnumAttackTimeState.AttackEnd:
                {
                    FarAttackEnd(targetId);
                }
                break;
            case EnumAttackTimeState.AttackAfter:
                {
                    FarAttackAfter(deltaTime);
                }
                break;
            default:
                {

                }
                break;
        }
    }


    private void FarAttackPrepareStart(int targetId)
    {
        Character target = TargetHelper.GetCharacter(targetId);
        if (target == null)
        {
            return;
        }
        // CreateFarAttack reads the manager's target id when the animation callback fires, so the
        // id must be stored before the animation is played.
        m_attackManager.m_targetId = targetId;
        // The callback waits in the animation manager's queue and runs only when its AnimCallBack
        // is called, so the projectile may appear after the prepare timer has ended.
        m_owner.AnimationManager.PlayAttack(m_attackManager.CreateFarAttack, 0f);
        m_owner.MoveManager.LookAt(target.TransformManager.Position);

        m_enumAttackTimeState = EnumAttackTimeState.AttackPrepare;
    }
    private void FarAttackPrepare(int targetId, float deltaTime)
    {
        m_attackTimeCur += deltaTime;
        if (m_attackTimeCur >= m_attackTimePrepare)
        {
            // Clamped like the melee prepare, so recovery measures the rest of the attack-speed
            // interval starting from the prepare time.
            m_attackTimeCur = m_attackTimePrepare;
            m_enumAttackTimeState = EnumAttackTimeState.Attacking;
        }
    }
    private void FarAttacking(int targetId)
    {
        m_enumAttackTimeState = EnumAttackTimeState.AttackAfter;
    }
    private void FarAttackEnd(int targetId)
    {
        m_enumAttackTimeState = EnumAttackTimeState.AttackAfter;
    }
    private void FarAttackAfter(float deltaTime)
    {
        m_attackTimeCur += deltaTime;
        if (m_attackTimeCur >= m_attackSpeed)
        {
            m_attackTimeCur = 0f;
            m_enumAttackTimeState = EnumAttackTimeState.None;
        }
    }

}
