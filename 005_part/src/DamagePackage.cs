using UnityEngine;
using System;
/// <summary>
/// Carries one attack's data from attacker to target, with shield options kept in a
/// DamageShieldPackage. Once the damage is resolved, SetFinialDamage stores the final value and
/// calls every callback added through AddAttackEndAc with it.
/// </summary>
public class DamagePackage
{
    public int m_creater;
    public EnumDamageFrom m_enumDamageFrom;
    /// <summary>
    /// Magnification multiplies m_attackValue, e.g. 1.3 means 1.3 times; callers turn table percentages into it.
    /// </summary>
    public float m_attackValue;                  //基础攻击力
    public float m_attackValueMagnification;     //攻击力倍率  传进来是个倍数如1.3
    public DamageShieldPackage m_damageShieldPackage;
    int m_target;

    public float m_damageValue;
    public string m_beDamageEffect;
    public Action<float> m_attackEndAc = null;

    /// <summary>
    /// A null or empty array adds nothing. Callbacks chain onto one multicast delegate in the order
    /// added, and a callback added twice runs twice.
    /// </summary>
    public void AddAttackEndAc(params Action<float>[] attackEndAc)
    {
        if (attackEndAc == null || attackEndAc.Length <= 0)
        {
            return;
        }
        foreach (var item in attackEndAc)
        {
            this.m_attackEndAc += item;
        }
    }

    public void SetTarget(int target)
    {
        m_target = target;
    }

    /// <summary>
    /// When no callback has been added, this only stores the value.
    /// </summary>
    public void SetFinialDamage(float damageValue)
    {
        this.m_damageValue = damageValue;

        if (m_attackEndAc != null)
        {
            this.m_attackEndAc(this.m_damageValue);
        }
    }
}

public class DamageShieldPackage
{
    public bool m_attackIgnoreShield;
    public bool m_attackClearTargetShield;
    public float m_attackClearTargetShieldPercent;

    /// <summary>
    /// The clear percent is stored exactly as given, with no range check.
    /// </summary>
    public DamageShieldPackage(bool ignoreShield,bool clearShield,float clearShieldPercent)
    {
        m_attackIgnoreShield = ignoreShield;
        m_attackClearTargetShield = clearShield;
        m_attackClearTargetShieldPercent = clearShieldPercent;
    }
}
