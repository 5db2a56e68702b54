/*
 * Computes a character's live stats from its CharacterDataBase and from the buffs in its owner's
 * BuffManager, and holds the current HP, the HP percent and the death flag. Each Base property
 * starts from the database value and passes it through each buff's replace delegate in list order.
 * Each Total passes that base to GetTotalValue, which applies one buff slot's summed flat and
 * percentage modifiers, and each Extra is Total minus Base. Nothing is cached, so every read walks
 * the buff list again. Incoming hits go through GetBeDamageValue, which uses the
 * CharacterShieldManage instance for absorption and clearing.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// 角色数据数值管理
/// </summary>
public class CharacterDataManager
{
    /// <summary> 数据拥有者（角色） </summary>
    private Character m_owner;

    /// <summary> 角色数值库 </summary>
    private CharacterDataBase _dataBase;
    public CharacterDataBase DataBase
    {
        get { return _dataBase; }
        set { _dataBase = value; }
    }

    /// <summary>
    /// 护盾管理器
    /// </summary>
    public CharacterShieldManage m_shieldMgr;

    #region 各种数值获取

    /// <summary>
    /// Buff替换后的生命值上限的基础值
    /// </summary>
    private float HpMaxBase
    {
        get
        {
            //开始计算替换后的hp最大值，计算所有Buff的替换Hp最大值
            float baseValue = DataBase.HpMax;
            // Replacements chain, and each delegate receives the previous result: if two buffs
            // each double their input, a database maximum of 100 becomes 400, so buff order
            // matters when the delegates differ.
            foreach (Buff buff in m_owner.BuffManager.BuffList)
            {
                if (buff.m_onReplaceHpMaxBase != null) //Buff替换了Hp最大值
                {
                    baseValue = buff.m_onReplaceHpMaxBase(baseValue);
                }
            }
            return baseValue;
        }
    }

    /// <summary>
    /// Buff的额外生命值上限
    /// </summary>
    private float HpMaxExtra
    {
        get
        {
            // The extra is whatever GetTotalValue adds on top of the replaced base, so a base of
            // 100 with a total of 130 gives 30.
            float extra = HpMaxTotal - HpMaxBase;
            return extra;
        }
    }

    /// <summary>
    /// 当前总生命值上限
    /// </summary>
    public float HpMaxTotal
    {
        get
        {
            // Replacement happens first, and the flat and percentage modifiers are applied to its
            // result rather than to the raw database value.
            return GetTotalValue(CharacterExtraDataType.DataTypeHpMax, HpMaxBase, m_owner.BuffManager.BuffList);
        }
    }
    
    /// <summary>
    /// 当前总攻击力的基础值
    /// </summary>
    public float AttackBase
    {
        get 
        {
            float baseValue = DataBase.Attack;
            foreach (Buff buff in m_owner.BuffManager.BuffList)
            {
                if (buff.m_onReplaceAttackBase != null) //Buff替换了攻击力
                {
                    baseValue = buff.m_onReplaceAttackBase(baseValue);
                }
            }
            return baseValue;
        }
    }

    /// <summary>
    /// Buff的额外攻击力
    /// </summary>
    public float AttackExtra
    {
        get 
        {
            // This is negative when the buffs' subtractions outweigh their additions.
            return AttackTotal - AttackBase;
        }
    }

    /// <summary>
    /// 当前总攻击力（不算最终Buff）
    /// </summary>
    public float AttackTotal
    {
        get
        {
            return GetTotalValue(CharacterExtraDataType.DataTypeAttack, AttackBase, m_owner.BuffManager.BuffList);
        }
    }

    /// <summary>
    /// 当前防御力的基础值
    /// </summary>
    public float DefenceBase
    {
        get
        {
            float baseValue = DataBase.Defence;
            foreach (Buff buff in m_owner.BuffManager.BuffList)
            {
                if (buff.m_onReplaceDefenceBase != null) //Buff替换了防御力
                {
                    baseValue = buff.m_onReplaceDefenceBase(baseValue);
                }
            }
            return baseValue;
        }
    }
    
    /// <summary>
    /// Buff的额外防御力
    /// </summary>
    public float DefenceExtra
    {
        get
        {
            return DefenceTotal - DefenceBase;
        }
    }

    /// <summary>
    /// 当前总防御力（不算最终Buff）
    /// </summary>
    public float DefenceTotal
    {
        get
        {
            return GetTotalValue(CharacterExtraDataType.DataTypeDefence, DefenceBase, m_owner.BuffManager.BuffList);
        }
    }

    /// <summary>
    /// 当前幸运值的基础值
    /// </summary>
    public float LuckBase
    {
        get
        {
            float baseValue = DataBase.Luck;
            foreach (Buff buff in m_owner.BuffManager.BuffList)
            {
                if (buff.m_onReplaceLuckBase != null) //Buff替换了幸运值
                {
                    baseValue = buff.m_onReplaceLuckBase(baseValue);
                }
            }
            return baseValue;
        }
    }

    /// <summary>
    /// Buff的额外幸运值
    /// </summary>
    public float LuckExtra
    {
        get
        {
            return LuckTotal - LuckBase;
        }
    }

    /// <summary>
    /// 当前总幸运值（不算最终Buff）
    /// </summary>
    public float LuckTotal
    {
        get
        {
            return GetTotalValue(CharacterExtraDataType.DataTypeLuck, LuckBase, m_owner.BuffManager.BuffList);
        }
    }
   
    /// <summary>
    /// 当前攻速的基础值
    /// </summary>
    public float AttackSpeedBase
    {
        get
        {
            float baseValue = DataBase.AttackSpeed;
            foreach (Buff buff in m_owner.BuffManager.BuffList)
            {
                if (buff.m_onReplaceAttackSpeedBase != null) //Buff替换了攻速
                {
                    baseValue = buff.m_onReplaceAttackSpeedBase(baseValue);
                }
            }
            return baseValue;
        }
    }
    
    /// <summary>
    /// Buff的额外攻速
    /// </summary>
    public float AttackSpeedExtra
    {
        get
        {
            return AttackSpeedTotal - AttackSpeedBase;
        }
    }

    /// <summary>
    /// 当前总攻速（不算最终Buff）
    /// </summary>
    public float AttackSpeedTotal
    {
        get
        {
            return GetTotalValue(CharacterExtraDataType.DataTypeAttackSpeed, AttackSpeedBase, m_owner.BuffManager.BuffList);
        }
    }

    /// <summary>
    /// 结算最终受到伤害计算（在减护盾之前执行）
    /// </summary>
    public float FinalyBeDamageValue(float baseValue)
    {
        // Only the buffs' be-damage slots are applied here; GetBeDamageValue subtracts defence
        // later.
        return GetTotalValue(CharacterExtraDataType.DataTypeBeDamage, baseValue, m_owner.BuffManager.BuffList);
    }

    /// <summary>
    /// 结算最终造成伤害计算
    /// </summary>
    public float FinalyAttakcValue
    {
        get
        {
            // The damage-slot modifiers work on AttackTotal, so attack modifiers come first and
            // the damage percentages scale the already buffed value: a total of 100 with a net
            // damage percent of +0.2 and no flat parts gives 120.
            return GetTotalValue(CharacterExtraDataType.DataTypeDamage, AttackTotal, m_owner.BuffManager.BuffList);
        }
    }
    #endregion

    #region 可以改变的属性

    /// <summary> 当前生命值 </summary>
    private float m_HpCur;
    public float HpCur
    {
        get { return m_HpCur; }
        set 
        {
            // The value is clamped into 0..HpMaxTotal, so a heal past the maximum stops at the
            // maximum and damage past zero stops at zero.
            m_HpCur = Mathf.Clamp(value, 0, HpMaxTotal);
            if (null != HpCurCallback)
            {
                // The callback runs before IsDeath and HpPercent are refreshed, so a handler that
                // reads them sees the values from before this assignment.
                HpCurCallback(m_HpCur);
            }
            // The flag is recomputed on every set, so raising HP above zero clears the death flag
            // again.
            IsDeath = m_HpCur <= 0;
            // The value goes through the HpPercent setter, which clamps it to 0..1 and notifies
            // its own callback; 30 out of 120 gives 0.25.
            HpPercent = m_HpCur / HpMaxTotal;
        }
    }

    /// <summary> 生命值回调 </summary>
    private Action<float> m_HpCurCallback;
    public Action<float> HpCurCallback
    {
        get { return m_HpCurCallback; }
        set 
        {
            // Assigning null removes the handler without any call.
            m_HpCurCallback = value;
            //设置回调时先执行一次
            if (null != m_HpCurCallback)
            {
                m_HpCurCallback(HpCur);
            }
        }
    }

    /// <summary>
    /// 当前护盾
    /// </summary>
    public float ShieldCur
    {
        // Reads and writes go straight to the shield manager, with no clamping and no callback,
        // unlike HpCur.
        get { return m_shieldMgr.ShieldCur; }
        set { m_shieldMgr.ShieldCur = value; }
    }
    
    /// <summary> 当前生命值百分比 </summary>
    private float m_hpPercent;
    public float HpPercent
    {
        get { return m_hpPercent; }
        set 
        {
            m_hpPercent = Mathf.Clamp(value, 0, 1);
            if (null != HpPercentCallback)
            {
                HpPercentCallback(m_hpPercent);
            }
        }
    }

    /// <summary> 生命值百分比回调 </summary>
    private Action<float> m_hpPercentCallback;
    public Action<float> HpPercentCallback
    {
        get { return m_hpPercentCallback; }
        set 
        {
            m_hpPercentCallback = value;
            //设置回调时先执行一次
            if (null != m_hpPercentCallback)
            {
                m_hpPercentCallback(HpPercent);
            }
        }
    }
    #endregion

    #region 其他属性

    /// <summary> 角色是否死亡 </summary>
    private bool m_isDeath;
    public bool IsDeath
    {
        get { return m_isDeath; }
        set { m_isDeath = value; }
    }
    #endregion

    #region Construct方法

    /// <summary>
    /// 角色数据数值管理构造函数
    /// </summary>
    /// <param name="db"> 角色数值库 </param>
    /// <param name="character"> 角色 </param>
    public CharacterDataManager(CharacterDataBase db, Character character)
    {
        // The owner must be set before HpCur is assigned below, because the HpCur setter reads
        // HpMaxTotal, which walks m_owner's buff list.
        m_owner = character;
        DataBase = db;
        // The shield manager starts with the database shield as both its base value and its
        // current value.
        m_shieldMgr = new CharacterShieldManage(DataBase.Shield);
        // HP starts at the raw database maximum, and the setter clamps it to HpMaxTotal, so a buff
        // that already lowers the maximum lowers the starting HP too; this assignment also sets
        // IsDeath and HpPercent.
        HpCur = DataBase.HpMax;
    }
    #endregion

    #region 主更新
    /// <summary>
    /// 主更新
    /// </summary>
    public void Update()
    {
        // Collects the current values, with each total walking the buff list again, and hands them
        // to ExecuteCharacterDataValueAction in a single call.
        ExecuteCharacterDataValueAction(HpCur, HpMaxTotal, HpPercent, 
                                        AttackTotal, DefenceTotal, LuckTotal, ShieldCur, AttackSpeedTotal);
    }

    /// <summary>
    /// 执行角色数据数值回调
    /// </summary>
    public void ExecuteCharacterDataValueAction(float HpCur, float HpMax, float HpPer, 
                                            float attack, float defence, float luck, float shieldCur, float attackSpeed)
    {
    }

    #endregion

    /// <summary>
    /// Re-assigns HpCur through its setter so that after HpMaxTotal shrinks, current HP is pulled
    /// down to the new maximum and the death flag, percent and callbacks refresh: HP 120 with a new
    /// maximum of 100 becomes 100, with a percent of 1.
    /// </summary>
    public void ResetDataCurHp()
    {
        HpCur = Mathf.Clamp(HpCur, 0, HpMaxTotal);
    }

    #region 各种计算方法

    /// <summary>
    ///  受到伤害计算函数
    /// </summary>
    /// <param name="beDamageValue">受到伤害数值（没算防御力 攻击被动）</param>
    /// <param name="beDamageShieldPackage"> 攻击方攻击数据包 </param>
    public float GetBeDamageValue(float beDamageValue, DamageShieldPackage beDamageShieldPackage)
    {
        // The steps run in this order: buff be-damage modifiers, shield absorption, the chance to
        // clear the shield, then defence. With no be-damage buffs, 50 damage against a 20 shield
        // leaves 30 and empties the shield, and a defence of 10 leaves 20.
        float damageValue = beDamageValue;
        DamageShieldPackage package = beDamageShieldPackage;

        //对Buff最终影响做处理
        damageValue = FinalyBeDamageValue(damageValue);

        //对护盾做处理
        if (package.m_attackIgnoreShield == false) //攻击不忽略护盾
        {
            // BeDamage lowers the shield and returns only the part it could not absorb; when the
            // shield holds, 0 passes through.
            damageValue = m_shieldMgr.BeDamage(damageValue);
        }

        //是否有破盾技能
        if (package.m_attackClearTargetShield == true) //有破盾技能
        {
            float shieldRandomRate = package.m_attackClearTargetShieldPercent;
            // The clear roll comes after absorption, so it only affects later hits: a rate of 0.3
            // clears the remaining shield when the roll falls below 0.3, and a rate of 0 never
            // clears it.
            float random = UnityEngine.Random.Range(0.0f, 1.0f);

            if (shieldRandomRate > random) //有几率清除目标护盾
            {
                m_shieldMgr.ClearShield();
            }
        }

        //对防卸的计算
        damageValue -= this.DefenceTotal;
        // Defence is subtracted as a flat amount after the shield, and the floor at 0 means a
        // defence higher than the remaining damage blocks the hit without healing.
        damageValue = Mathf.Clamp(damageValue, 0, float.MaxValue);

        return damageValue;
    }

    /// <summary>
    /// 获取数据类型对应值
    /// </summary>
    /// <param name="dataType"> 数据类型 </param>
    /// <param name="baseValue"> 基础值 </param>
    /// <param name="buffList"> Buff列表 </param>
    public float GetTotalValue(CharacterExtraDataType dataType, float baseValue, List<Buff> buffList)
    {
        // extraData is each buff's slot in turn; the slots of all buffs are added up in totalData.
        BuffExtraData extraData = null;
        BuffExtraData totalData = new BuffExtraData();
        // Null buffs are skipped and leave extraData as it was, and a DataTypeNull request never
        // sets it, so that type returns baseValue unchanged.
        foreach (Buff buff in buffList)
        {
            if (buff == null)
                continue;

            switch (dataType)
            {
                case CharacterExtraDataType.DataTypeNull:
                    break;
                case CharacterExtraDataType.DataTypeHpMax:
                    extraData = buff.m_hpMax;
                    break;
                case CharacterExtraDataType.DataTypeAttack:
                    extraData = buff.m_attack;
                    break;
                case CharacterExtraDataType.DataTypeDefence:
                    extraData = buff.m_defence;
                    break;
                case CharacterExtraDataType.DataTypeLuck:
                    extraData = buff.m_luck;
                    break;
                case CharacterExtraDataType.DataTypeAttackSpeed:
                    extraData = buff.m_attackSpeed;
                    break;
                case CharacterExtraDataType.DataTypeDamage:
                    extraData = buff.m_damage;
                    break;
                case CharacterExtraDataType.DataTypeBeDamage:
                    extraData = buff.m_beDamage;
                    break;
            }
            if (extraData != null)
            {
                // Flat parts are kept apart from percentages so that the result is (base +
                // extraAdd − extraSub) × (1 + perAdd − perSub): with a base of 100 and totals of
                // extraAdd 20, extraSub 10, perAdd 0.5 and perSub 0.1, the result is 110 × 1.4 =
                // 154.
                totalData.ExtraAdd(extraData.m_extraAdd);
                totalData.ExtraSub(extraData.m_extraSub);
                totalData.PerAdd(extraData.m_perAdd);
                totalData.PerSub(extraData.m_perSub);
            }
        }

        // extraData holds the slot of the last non-null buff processed; when that is null (no
        // buffs, or that buff has no slot of this type), the base value is returned as it is.
        if (extraData == null)
        {
            return baseValue;
        }
        else
        {
            //先加后减 再乘后除
            return (baseValue + totalData.m_extraAdd - totalData.m_extraSub) * (1.0f + totalData.m_perAdd - totalData.m_perSub);
        }
    }
    #endregion

    #region 外部更改值的接口
    public void AddHpCur(float value)
    {
        // This goes through the HpCur setter, so healing is capped at HpMaxTotal, and any positive
        // result clears IsDeath.
        HpCur += value;
    }

    public void ReduceHpCur(float value)
    {
        // Reducing by more than the current HP stops at 0 and sets IsDeath.
        HpCur -= value;
    }

    public void AddShieldCur(float value)
    {
        // The amount is added to the current shield; the shield manager's setter keeps no upper
        // limit tied to m_shieldBase.
        ShieldCur += value;
    }

    public void ReduceShieldCur(float value)
    {
        ShieldCur -= value;
    }
    #endregion
}
