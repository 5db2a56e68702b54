/*
 * Runs a character's normal attacks and builds the damage for every hit it deals. Update does
 * nothing until StartAttack has been called. After that it drives the melee or ranged attack
 * chosen from the owner's data, as long as no buff forbids attacking. Every hit, whether from the
 * main attack, a ranged projectile or a buff follow-up, goes through AttackTarget. AttackTarget
 * packs the owner's final attack value, a magnification and the shield flags from current buffs
 * into a damage package for the global attack manager. The attack counter lets callers check
 * whether enough normal attacks have landed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CharacterAttackManager
{
    public int m_ownerId;
    private Character m_owner;
    /// <summary>
    /// Target for the next ranged shot. The far attack sets it just before playing the attack
    /// animation, so CreateFarAttack can read it.
    /// </summary>
    public int m_targetId;
    /// <summary>
    /// 是否处于攻击状态
    /// </summary>
    private bool m_isAttacking;

    // 基础攻击方式
    private AttackBase m_attackBase;

    private List<Buff> BuffList { get { return m_owner.BuffManager.BuffList; } }


    /// <summary>
    /// 是否允许角色本身发起攻击
    /// </summary>
    private bool m_canCharacterAttack
    {
        get
        {
            foreach (var buff in BuffList)
            {
                // One buff that forbids attacking is enough to block it; with no buffs, attacking
                // is allowed.
                if (!buff.m_canCharacterAttack)
                {
                    return buff.m_canCharacterAttack;
                }
            }
            return true;
        }
    }

    /// <summary>
    /// 无视目标护盾
    /// </summary>
    protected bool IsAttackIgnoreShield
    {
        get
        {
            foreach (var buff in BuffList)
            {
                // True if any buff grants it; false when there are no buffs.
                if (buff.IsAttackIgnoreShield)
                {
                    return buff.IsAttackIgnoreShield;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// 清除目标百分比护盾
    /// </summary>
    protected bool m_attackClearTargetShield
    {
        get
        {
            foreach (var buff in BuffList)
            {
                if (buff.m_attackClearTargetShield)
                {
                    return buff.m_attackClearTargetShield;
                }
            }
            return false;
        }
    }
    protected float m_attackClearTargetShieldPercent
    {
        get
        {
            float result = 0;
            foreach (Buff buff in BuffList)
            {
                if (result < buff.m_attackClearTargetShieldPre)
                {
                    result = buff.m_attackClearTargetShieldPre;
                }
            }
            // Largest percentage among the buffs, expressed as a fraction: 20 and 60 give 0.6, and
            // no buffs give 0.
            return result / 100f;
        }
    }

    /// <summary>
    /// 已经攻击次数
    /// </summary>
    public int m_alreadyAttackTimes = 0;

    public CharacterAttackManager(int ownerId)
    {
        m_ownerId = ownerId;
        m_owner = TargetHelper.GetCharacter(m_ownerId);

        m_isAttacking = false;

        // None leaves m_attackBase null, and Update then skips it even once attacking has started
        // and attacking is allowed.
        switch (m_owner.DataManager.DataBase.m_enumNormalAttackType)
        {
            case EnumNormalAttackType.None:
                break;
            case EnumNormalAttackType.Close:
                m_attackBase = new AttackBaseClose(m_ownerId);
                break;
            case EnumNormalAttackType.Far:
                m_attackBase = new AttackBaseFar(m_ownerId);
                break;
            default:
                break;
        }
    }

    public void Update(int targetId, float deltaTime)
    {
        if (!m_isAttacking)
        {
            return;
        }
        // The owner is looked up again on every frame, so an owner that is no longer registered
        // pauses the attack without stopping it.
        Character character = TargetHelper.GetCharacter(m_ownerId);
        if (character == null)
        {
            return;
        }

        if (m_canCharacterAttack && m_attackBase != null)
        {
            m_attackBase.Update(targetId, deltaTime);
        }
        else
        {

        }
    }

    #region  远程攻击
    public void CreateFarAttack()
    {
        // The projectile adds itself to the skill manager when it is constructed, so it stays
        // alive without being stored here.
        FarAttack farAttack = new FarAttack(m_ownerId, m_owner.m_characterMono.m_boneInfo.m_mouthTf, m_targetId, FarAttackDamage);
    }
    private void FarAttackDamage(int targetId, Vector3 targetPos)
    {
        AttackTarget(targetId, 1f);
        // Counted when the projectile lands, not when it is fired, so a shot still in flight is
        // not yet counted.
        m_alreadyAttackTimes++;

        CreateEffect("ability_CleanOut", targetPos);
    }
    #endregion

#region 攻击角色

    private void CreateEffect(string effectName, Vector3 targetPos)
    {
        GameObject obj = GameResourcesManager.CreateGameObject(effectName, 2f, targetPos);
        BuffEffect buffEffect = obj.AddComponent<BuffEffect>();
        buffEffect.ScaleParticleSystem(.3f);
    }

    private DamagePackage GetDamagePackage(float attackValueMagnification)
    {
        // Every hit carries the action attack manager's end action first; AttackTarget appends any
        // extra actions after it.
        Action<float> endAc = m_owner.ActionAttackManager.AttackEnd;
        DamagePackage damagePackage = new DamagePackage()
        {
            m_creater = m_owner.CharacterGameId,
            m_enumDamageFrom = EnumDamageFrom.Attack,
            m_attackValue = m_owner.DataManager.FinalyAttakcValue,
            m_attackValueMagnification = attackValueMagnification,
            m_damageShieldPackage = GetShieldPackage(),
            m_attackEndAc = endAc
        };

        return damagePackage;
    }
    private DamageShieldPackage GetShieldPackage()
    {
        // Built anew for each hit, so buffs gained or lost between hits change how shields are
        // handled on the next one.
        DamageShieldPackage damageShieldPackage = new DamageShieldPackage(this.IsAttackIgnoreShield, this.m_attackClearTargetShield, this.m_attackClearTargetShieldPercent);
        return damageShieldPackage;
    }

    /// <summary>
    /// 攻击目标
    /// </summary>
    public void AttackTarget(int targetId, float attackValueMagnification, params Action<float>[] endAc)
    {
        DamagePackage damagePackage = GetDamagePackage(attackValueMagnification);
        damagePackage.AddAttackEndAc(endAc);
        // The global attack manager applies the damage. The magnification later multiplies the
        // attack value, so 0.5 halves it.
        Singleton<GameAttackMgr>.Instance.Receive(targetId, damagePackage);
    }

    /// <summary>
    /// 攻击目标
    /// </summary>
    public void AttackTarget(int[] targetIdArr, float attackValueMagnification, params Action<float>[] endAc)
    {
        foreach (int targetId in targetIdArr)
        {
            // The endAc callbacks are passed on to the single-target overload, so multi-target
            // hits run them too.
            AttackTarget(targetId, attackValueMagnification, endAc);
        }
    }


#endregion

    /// <summary>
    /// 开始攻击
    /// </summary>
    public void StartAttack()
    {
        m_isAttacking = true;
    }

    /// <summary>
    /// 停止攻击
    /// </summary>
    public void StopAttack()
    {
        m_isAttacking = false;
    }

    /// <summary>
    /// 清除攻击统计次数
    /// </summary>
    public void ClearAttackTimes()
    {
        m_alreadyAttackTimes = 0;
    }

    /// <summary>
    /// 判断攻击次数是否满足
    /// </summary>
    public bool JudgeAttackTimesEnough(int judgeCount)
    {
        // The check is inclusive: with 3 counted attacks, a judge count of 3 is already enough.
        return m_alreadyAttackTimes >= judgeCount;
    }

    
}
