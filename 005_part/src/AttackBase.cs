/*
 * Shared base for a character's normal attack. It holds the owner id and character, the current
 * attack phase and a phase timer, and reads timing values and buff bonuses from the owner each
 * time they are accessed. Subclasses run the phase machine from Update, using the owner's prepare
 * time and attack speed. The bonus properties scan the owner's current buff list on every read, so
 * a buff that is added or removed takes effect on the next read.
 */
using System.Collections.Generic;

public class AttackBase
{
    protected int m_ownerId;
    protected Character m_owner;
    protected CharacterAttackManager m_attackManager { get { return m_owner.AtkMgr; } }
    private List<Buff> BuffList { get { return m_owner.BuffManager.BuffList; } }

    protected float m_attackTimePrepare { get { return m_owner.DataManager.DataBase.m_attackTimePrepare; } }
    protected float m_attackSpeed { get { return m_owner.DataManager.DataBase.AttackSpeed; } }

    /// <summary>
    /// 冲刺攻击
    /// Buff.
    /// </summary>
    protected bool IsSpurtingAttack
    {
        get
        {
            // True as soon as any buff enables it; false when the buff list is empty.
            foreach (Buff buff in BuffList)
            {
                if (buff.IsSpurtingAttack)
                {
                    return buff.IsSpurtingAttack;
                }
            }
            return false;
        }
    }

    protected float SpurtingAttackRadius
    {
        get
        {
            // Takes the largest value over all buffs, starting from 0, so no buffs or only
            // non-positive values give 0; buffs holding 3 and 5 give 5. The angle and damage
            // getters below work the same way.
            float result = 0;
            foreach (Buff buff in BuffList)
            {
                if (result < buff.m_spurtingAttackRadius)
                {
                    result = buff.m_spurtingAttackRadius;
                }
            }
            return result;
        }
    }

    protected float SpurtingAttackAngle
    {
        get
        {
            float result = 0;
            foreach (Buff buff in BuffList)
            {
                if (result < buff.m_spurtingAttackAngle)
                {
                    result = buff.m_spurtingAttackAngle;
                }
            }
            return result;
        }
    }

    protected float SpurtingAttackDamagePerValue
    {
        get
        {
            float result = 0;
            foreach (Buff buff in BuffList)
            {
                if (result < buff.m_spurtingAttackDamagePerValue)
                {
                    result = buff.m_spurtingAttackDamagePerValue;
                }
            }
            return result;
        }
    }

    /// <summary>
    /// 冲刺攻击前先攻击另一个目标
    /// Buff.
    /// </summary>
    protected bool PreAttackDamageAnthorTarget
    {
        get
        {
            foreach (Buff buff in BuffList)
            {
                if (buff.m_preAttackDamageAnthorTarget)
                {
                    return buff.m_preAttackDamageAnthorTarget;
                }
            }
            return false;
        }
    }

    protected float m_preAttackDamageAnthorTargetRadius
    {
        get
        {
            float result = 0;
            foreach (Buff buff in BuffList)
            {
                if (result < buff.m_preAttackDamageAnthorTargetRadius)
                {
                    result = buff.m_preAttackDamageAnthorTargetRadius;
                }
            }
            return result;
        }
    }

    protected float m_preAttackDamageAnthorTargetPerValue
    {
        get
        {
            float result = 0;
            foreach (Buff buff in BuffList)
            {
                if (result < buff.m_preAttackDamageAnthorTargetPerValue)
                {
                    result = buff.m_preAttackDamageAnthorTargetPerValue;
                }
            }
            // The value is a percentage: buffs holding 30 and 50 give 50 / 100 = 0.5, which is
            // later used as a damage magnification.
            return result / 100f;
        }
    }

    /// <summary>
    /// Fixed at a full circle, so the extra pre-attack target may be picked in any direction around
    /// the owner.
    /// </summary>
    protected float m_preAttackDamageAnthorTargetAngle = 360f;


    protected EnumAttackTimeState m_enumAttackTimeState;

    /// <summary>
    /// Seconds accumulated in the current timed phase; subclasses clamp it at the prepare time and
    /// set it to zero when a cycle ends.
    /// </summary>
    protected float m_attackTimeCur;

    public AttackBase(int ownerId)
    {
        m_ownerId = ownerId;
        // The owner is looked up only once, here, so the character must already be registered
        // under ownerId when the attack is built.
        m_owner = TargetHelper.GetCharacter(ownerId);

        m_enumAttackTimeState = EnumAttackTimeState.None;
    }

    public virtual void Update(int targetId, float deltaTime)
    {

    }
}
