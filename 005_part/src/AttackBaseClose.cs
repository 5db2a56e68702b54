/*
 * Melee normal attack run as a phase machine that advances at most one phase per Update call. The
 * phases are None, prepare start (play the attack animation and face the target), timed prepare,
 * attack start, the hit, end, and a timed recovery back to None. The hit goes straight through the
 * owner's attack manager at full magnification. Two follow-up actions attached to it may strike an
 * extra target using buff bonuses. A missing target makes Update return without changing phase, so
 * the cycle pauses until the target can be found again.
 */
using System.Collections.Generic;
using UnityEngine;

public class AttackBaseClose : AttackBase
{
    public AttackBaseClose(int ownerId) : base(ownerId)
    {

    }

    public override void Update(int targetId, float deltaTime)
    {
        base.Update(targetId, deltaTime);

        Character target = TargetHelper.GetCharacter(targetId);
        // Returning here keeps the phase and the timer as they are; nothing is reset when the
        // target disappears.
        if (target == null)
        {
            return;
        }

        switch (m_enumAttackTimeState)
        {
            // This step only moves to the next phase, so a fresh cycle spends one whole Update
            // call before the animation starts.
            case EnumAttackTimeState.None:
                {
                    m_enumAttackTimeState = EnumAttackTimeState.AttackPrepareStart;
                }
                break;
            case EnumAttackTimeState.AttackPrepareStart:
                {
                    CloseAttackPrepareStart(targetId);
                }
                break;
            case EnumAttackTimeState.AttackPrepare:
                {
                    CloseAttackPrepare(target, deltaTime);
                }
                break;
            case EnumAttackTimeState.CloseAttackStart:
                {
                    CloseAttackStart(targetId);
                }
                break;
            case EnumAttackTimeState.Attacking:
                {
                    CloseAttacking(target);
                }
                break;
            case EnumAttackTimeState.AttackEnd:
                {
                    CloseAttackEnd(target);
                }
                break;
            case EnumAttackTimeState.AttackAfter:
                {
                    CloseAttackAfter(target, deltaTime);
                }
                break;
            default:
                {

                }
                break;
        }
    }


    private void CloseAttackPrepareStart(int targetId)
    {
        Character target = TargetHelper.GetCharacter(targetId);

        // No callback is passed, because the melee hit is dealt by the Attacking phase rather than
        // by the animation.
        m_owner.AnimationManager.PlayAttack(null, 0f);
        m_owner.MoveManager.LookAt(target.TransformManager.Position);

        m_enumAttackTimeState = EnumAttackTimeState.AttackPrepare;
    }
    private void CloseAttackPrepare(Character target, float deltaTime)
    {
        m_attackTimeCur += deltaTime;
        if (m_attackTimeCur >= m_attackTimePrepare)
        {
            // The overshoot of the last frame is dropped and the timer holds the prepare time, so
            // recovery counts on from there. With prepare 0.3 and attack speed 1.0, recovery waits
            // another 0.7 seconds, and a full cycle lasts about one attack-speed interval plus the
            // frames spent in the untimed phases.
            m_attackTimeCur = m_attackTimePrepare;
            m_enumAttackTimeState = EnumAttackTimeState.CloseAttackStart;
        }
    }
    private void CloseAttackStart(int targetId)
    {
        m_owner.SetTarget(targetId);

        m_owner.ActionAttackManager.AttackStart(targetId);
        m_enumAttackTimeState = EnumAttackTimeState.Attacking;
    }
    private void CloseAttacking(Character atkTarget)
    {
        // Spurting follow-up: selects up to one target around the struck character, nearest first,
        // within the largest buff radius and angle. It hits that target using the largest buff
        // damage value directly as the magnification.
        System.Action<float> endAc = (float finalDamageValue) =>
        {
            if (IsSpurtingAttack)
            {
                TargetParams targetParams2 = new TargetParams(EnumSelectTargetCondition01.ExcludeMyself, EnumSelectTargetCondition02.FromNearest, EnumSelectTargetCondition03.TarAndEnemy, EnumSelectTargetCondition04.None, EnumCharacterProfession.None, EnumSelectTargetCondition06.Random);
                int[] targetArr = TargetHelper.GetTarget(atkTarget.CharacterGameId, targetParams2, SpurtingAttackRadius, SpurtingAttackAngle, 1);
                m_owner.AtkMgr.AttackTarget(targetArr, SpurtingAttackDamagePerValue);
            }
        };

        // Pre-attack follow-up: asks for candidates around the owner with the buff radius and the
        // full-circle angle, then hits one chosen at random with the buff percentage turned into a
        // fraction.
        System.Action<float> endAc1 = (float finalDamageValue) =>
        {
            if (PreAttackDamageAnthorTarget)
            {
                TargetParams targetParams = new TargetParams(EnumSelectTargetCondition01.ExcludeMyself, EnumSelectTargetCondition02.None, EnumSelectTargetCondition03.TarAndEnemy, EnumSelectTargetCondition04.None, EnumCharacterProfession.None, EnumSelectTargetCondition06.Random);
                int[] targetIdArr = TargetHelper.GetTargetWithoutRange(m_ownerId, targetParams, m_preAttackDamageAnthorTargetRadius, m_preAttackDamageAnthorTargetAngle, 1);
                List<Character> charaList = TargetHelper.GetCharacterList(targetIdArr);
                if (charaList != null && charaList.Count > 0)
                {
                    // Unity's integer Random.Range excludes its upper bound, so the index always
                    // falls inside the list.
                    int curIndex = Random.Range(0, charaList.Count);
                    Character targetTemp = charaList[curIndex];
                    int targetId = TargetHelper.GetCharacterId(targetTemp);
                    m_owner.AtkMgr.AttackTarget(targetId, m_preAttackDamageAnthorTargetPerValue);
                }
            }
        };

        int atkTargetId = TargetHelper.GetCharacterId(atkTarget);
        // Both follow-ups travel with the damage package as attack end actions and are not run
        // here; each one re-reads the buff properties when it is called.
        m_owner.AtkMgr.AttackTarget(atkTargetId, 1f, endAc, endAc1);

        // Only this main hit is counted; follow-up hits call AttackTarget directly and leave the
        // count unchanged.
        m_owner.AtkMgr.m_alreadyAttackTimes++;

        m_enumAttackTimeState = EnumAttackTimeState.AttackEnd;
    }
    private void CloseAttackEnd(Character target)
    {
        m_enumAttackTimeState = EnumAttackTimeState.AttackAfter;
    }
    private void CloseAttackAfter(Character target, float deltaTime)
    {
        m_attackTimeCur += deltaTime;
        if (m_attackTimeCur >= m_attackSpeed)
        {
            // Resetting the timer to zero here, rather than in None, is what lets the next prepare
            // phase start from zero.
            m_attackTimeCur = 0f;
            m_enumAttackTimeState = EnumAttackTimeState.None;
        }
    }
}
