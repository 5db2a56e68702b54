/*
 * Implements a timed, stackable character modifier. A Buff holds its BuffData configuration, its
 * creator and target ids through a BuffTargetManager, and a SkillTimer that drives OnStart,
 * OnUpdate, OnInterval and OnEnd. The expected order is construction, SetCreater, SetTarget, then
 * StartBuff, which starts the timer and spawns the visual effect. OnApply rebuilds the stat
 * accumulators and the attack, death and resurrection callbacks from the configuration. On an
 * interval the buff can spawn further buffs, swap positions, or change the first target's HP or
 * shield, scaled by the stack count. On each update with the 目标 data source it re-reads the
 * target's stats, creates or removes a linked buff on the creator, and rebuilds the monitor and
 * replace delegates that the ...ExtraValueAdd properties and m_onReplace fields expose.
 */
using UnityEngine;
using TelmeDex;
using System.Collections.Generic;
using System;

public abstract class Buff
{
    /// <summary>
    /// Configuration read by most properties and steps; assigned in the constructor.
    /// </summary>
    public BuffData m_buffData;
    /// <summary>
    /// Created by SetCreater; CreaterId, TargetList and everything built on them dereference it, so
    /// SetCreater must run before any of those are read.
    /// </summary>
    private BuffTargetManager m_targetMgr;
    /// <summary>
    /// Transform returned by EffectTf unless the effect type picks another bone; written only
    /// through the EffectTf setter.
    /// </summary>
    private Transform m_characterTf = null;
    /// <summary>
    /// Fallback effect position used by BuffEffectManager when EffectTf is null, and the local
    /// offset under the effect root for 效果节点 buffs.
    /// </summary>
    public Vector3 m_position = Vector3.zero;
    /// <summary>
    /// Created fresh by StartBuff; IsEnabled, Reset and End dereference it, so they need StartBuff
    /// to have run first.
    /// </summary>
    public SkillTimer m_timer;
    /// <summary>
    /// Stack count, kept within 0 and m_buffData.OverlayCount by the OverlayCount setter.
    /// </summary>
    private int m_overlayCount = 0;

    public BuffEffectManager m_buffEffectManager;

    /// <summary>
    /// Attack, death and resurrection hooks filled by AddAction through AddAttackAction and cleared
    /// by ResetData on each OnApply.
    /// </summary>
    public Action m_onAttackStart;
    public Action m_onAttackEnd;
    public Action<float> m_onAttackEndWithValue;
    public Action m_onDeath;
    public Action m_onResurrection;

    /// <summary>
    /// Base-stat replacements installed by MonitorCharacterData; each ignores its argument and
    /// returns the target stat captured on the latest update, and all are cleared at the start of
    /// every monitoring pass.
    /// </summary>
    public Func<float, float> m_onReplaceHpMaxBase;
    public Func<float, float> m_onReplaceAttackBase;
    public Func<float, float> m_onReplaceDefenceBase;
    public Func<float, float> m_onReplaceLuckBase;
    public Func<float, float> m_onReplaceAttackSpeedBase;

    /// <summary>
    /// Per-stat bonuses derived from the monitored target; MonitorCharacterData clears them and
    /// then adds at most one delegate per field on each pass.
    /// </summary>
    public Func<Character, float> m_OnMonitorTargetHpCur;
    public Func<Character, float> m_OnMonitorTargetHpMax;
    public Func<Character, float> m_OnMonitorTargetHpPer;
    public Func<Character, float> m_OnMonitorTargetAttack;
    public Func<Character, float> m_OnMonitorTargetDefence;
    public Func<Character, float> m_OnMonitorTargetLuck;
    public Func<Character, float> m_OnMonitorTargetShieldCur;
    public Func<Character, float> m_OnMonitorTargetAttackSpeed;

    public BuffTargetManager TargetMgr
    {
        get { return m_targetMgr; }
        set { m_targetMgr = value; }
    }

    public int CreaterId
    {
        get { return TargetMgr.CreaterId; }
    }

    public Character Creater
    {
        get
        {
            Character character = TargetHelper.GetCharacter(CreaterId);
            return character;
        }
    }

    /// <summary>
    /// Resolves only the first id in TargetList; with a null or empty list it asks TargetHelper for
    /// id -1. The character is looked up again on every read, so successive reads can differ.
    /// </summary>
    public Character Target
    {
        get
        {
            int[] targetArr = TargetList;
            int targetId = -1;
            if (targetArr != null && targetArr.Length > 0)
            {
                targetId = targetArr[0];
            }
            return TargetHelper.GetCharacter(targetId);
        }
    }

    public int[] TargetList
    {
        get { return TargetMgr.TargetIdArr; }
    }

    /// <summary>
    /// For 脚底 the getter returns the creator's bottom-center bone instead of the stored transform,
    /// so it needs a resolvable creator; 根节点 and any other value return what the setter stored.
    /// </summary>
    public Transform EffectTf
    {
        get
        {
            Transform tf = m_characterTf;
            switch(m_buffData.m_enumBuffEffectTFType)
            {
                case EnumBuffEffectTFType.根节点:
                    break;
                case EnumBuffEffectTFType.脚底:
                    tf = Creater.m_characterMono.m_boneInfo.m_bottomCenter;
                    break;
            }
            return tf;
        }
        set { m_characterTf = value; }
    }

    public bool IsEnabled
    {
        get { return m_timer.m_isEnabled; }
    }

    /// <summary>
    /// Writes are clamped, e.g. with a configured maximum of 3, Reset on a count of 3 leaves it at
    /// 3, and a negative value becomes 0.
    /// </summary>
    public int OverlayCount
    {
        get { return m_overlayCount; }
        set { m_overlayCount = Mathf.Clamp(value, 0, m_buffData.OverlayCount); }
    }

    /// <summary>
    /// Per-stack apply amount computed by BuffData from the current OverlayCount; within this class
    /// only AddAction reads it, so a stack change takes effect on the next OnApply.
    /// </summary>
    public float OverlayDataApply
    {
        get { return m_buffData.OverlayDataApply(OverlayCount); }
    }

    /// <summary>
    /// Per-stack interval amount, read afresh on each OnInterval, so a new stack affects the next
    /// tick directly.
    /// </summary>
    public float OverlayDataInterval
    {
        get { return m_buffData.OverlayDataInterval(OverlayCount); }
    }

    public BuffEffectManager BuffEffectManager
    {
        get { return m_buffEffectManager; }
        set { m_buffEffectManager = value; }
    }

    /// <summary>
    /// Each of these evaluates one monitor delegate against the current first target, giving 0 when
    /// the delegate is unset.
    /// </summary>
    private float m_monitorTargetHpCur
    {
        get { return GetMonitorTargetValue(m_OnMonitorTargetHpCur, Target); }
    }
    private float m_monitorTargetHpMax
    {
        get { return GetMonitorTargetValue(m_OnMonitorTargetHpMax, Target); }
    }
    private float m_monitorTargetHpPer
    {
        get { return GetMonitorTargetValue(m_OnMonitorTargetHpPer, Target); }
    }
    private float m_monitorTargetAttack
    {
        get { return GetMonitorTargetValue(m_OnMonitorTargetAttack, Target); }
    }
    private float m_monitorTargetDefence
    {
        get { return GetMonitorTargetValue(m_OnMonitorTargetDefence, Target); }
    }
    private float m_monitorTargetLuck
    {
        get { return GetMonitorTargetValue(m_OnMonitorTargetLuck, Target); }
    }
    private float m_monitorTargetShieldCur
    {
        get { return GetMonitorTargetValue(m_OnMonitorTargetShieldCur, Target); }
    }
    private float m_monitorTargetAttackSpeed
    {
        get { return GetMonitorTargetValue(m_OnMonitorTargetAttackSpeed, Target); }
    }

    /// <summary>
    /// Returns 0 when no delegate is attached; a delegate holding several targets yields only the
    /// last result, as C# multicast Func invocation does.
    /// </summary>
    private float GetMonitorTargetValue(Func<Character, float> func, Character character)
    {
        float value = 0f;
        if (func != null)
        { value = func(character); }
        return value;
    }

    /// <summary>
    /// Combines only the flat add accumulator with the monitored bonus; m_extraSub and the percent
    /// totals are not part of these sums. For example, an accumulator of 20 plus a monitored bonus
    /// of 50 gives 70.
    /// </summary>
    public float HpMaxExtraValueAdd
    {
        get { return m_hpMax.m_extraAdd + m_monitorTargetHpMax; }
    }
    public float AttackExtraValueAdd
    {
        get { return m_attack.m_extraAdd + m_monitorTargetAttack; }
    }
    public float DefenceExtraValueAdd
    {
        get { return m_defence.m_extraAdd + m_monitorTargetDefence; }
    }
    public float LuckExtraValueAdd
    {
        get { return m_luck.m_extraAdd + m_monitorTargetLuck; }
    }
    public float ShieldExtraValueAdd
    {
        get { return m_shield.m_extraAdd + m_monitorTargetShieldCur; }
    }
    public float AttackSpeedExtraValueAdd
    {
        get { return m_attackSpeed.m_extraAdd + m_monitorTargetAttackSpeed; }
    }

    public bool m_canCharacterAttack
    {
        get { return m_buffData.m_canCharacterAttack; }
    }
    public bool IsAttackIgnoreShield
    {
       get { return m_buffData.m_attackIgnoreShield; }
    }
    public bool m_attackClearTargetShield
    {
        get { return m_buffData.m_attackClearTargetShield; }
    }
    public float m_attackClearTargetShieldPre
    {
        get { return m_buffData.m_attackClearTargetShieldPercent; }
    }
    public bool IsSpurtingAttack
    {
        get { return m_buffData.m_isSpurtingAttack; }
    }
    public float m_spurtingAttackRadius
    {
        get { return m_buffData.m_spurtingAttackRadius; }
    }
    public float m_spurtingAttackAngle
    {
        get { return m_buffData.m_spurtingAttackAngle; }
    }
    /// <summary>
    /// Stored as a percentage and returned as a fraction, e.g. 50 becomes 0.5; the neighbouring
    /// spurting and pre-attack values, including m_preAttackDamageAnthorTargetPerValue, pass
    /// through unchanged.
    /// </summary>
    public float m_spurtingAttackDamagePerValue
    {
        get { return m_buffData.m_spurtingAttackDamagePerValue / 100f; }
    }
    public bool m_preAttackDamageAnthorTarget
    {
        get { return m_buffData.m_preAttackDamageAnthorTarget; }
    }
    public float m_preAttackDamageAnthorTargetRadius
    {
        get { return m_buffData.m_preAttackDamageAnthorTargetRadius; }
    }
    public float m_preAttackDamageAnthorTargetPerValue
    {
        get { return m_buffData.m_preAttackDamageAnthorTargetPerValue; }
    }

    public bool m_canResurrecte
    {
        get { return m_buffData.m_canResurrecte; }
    }
    public float m_resurrecteTime
    {
        get { return m_buffData.m_resurrecteTime; }
    }
    public float m_resurrecteHpPercentValue
    {
        get { return m_buffData.m_resurrecteHpPercentValue; }
    }

    /// <summary>
    /// Accumulators filled by AddDataExtraAction and zeroed by ResetData; AddDataExtraAction has no
    /// case for m_shield, so within this class only ResetData writes it.
    /// </summary>
    public BuffExtraData m_hpMax = new BuffExtraData();
    public BuffExtraData m_attack = new BuffExtraData();
    public BuffExtraData m_defence = new BuffExtraData();
    public BuffExtraData m_luck = new BuffExtraData();
    public BuffExtraData m_shield = new BuffExtraData();
    public BuffExtraData m_attackSpeed = new BuffExtraData();
    public BuffExtraData m_damage = new BuffExtraData();
    public BuffExtraData m_beDamage = new BuffExtraData();

    /// <summary>
    /// Scratch list for AddDataExtraAction, cleared at the start of each call.
    /// </summary>
    private List<ActionData> m_actionData = new List<ActionData>();

    /// <summary>
    /// Pairs one BuffExtraData accumulator method with the value type and change type it stands
    /// for, so AddDataExtraAction can select it by filtering.
    /// </summary>
    private struct ActionData
    {
        public BuffValueType buffType;
        public BuffValueChangeType buffChangeType;
        public Action<float> action;
        public ActionData(BuffValueType buffType, BuffValueChangeType buffChangeType, Action<float> action)
        {
            this.buffType = buffType;
            this.buffChangeType = buffChangeType;
            this.action = action;
        }
    }

    /// <summary>
    /// m_buffData must be assigned before the BuffEffectManager is built, because that constructor
    /// reads the effect resource name from this buff.
    /// </summary>
    public Buff(BuffData buffData)
    {
        m_buffData = buffData;
        m_buffEffectManager = new BuffEffectManager(this);
    }

    /// <summary>
    /// Must run before SetTarget and before anything that reads CreaterId, Creater, Target or
    /// TargetList, since all of them go through the manager created here.
    /// </summary>
    public void SetCreater(int createrId)
    {
        TargetMgr = new BuffTargetManager(createrId, this);
    }

    public void SetTarget(int createBuffCharacter, params int[] targetArr)
    {
        TargetMgr.SetTarget(createBuffCharacter, targetArr);
    }

    /// <summary>
    /// Each call replaces m_timer with a new SkillTimer and spawns another effect. Forever buffs
    /// use a count-down with no total time, the others are bounded by m_totalTime, and both route
    /// the timer's events to OnStart, OnUpdate, OnInterval and OnEnd.
    /// </summary>
    public void StartBuff()
    {
        m_timer = new SkillTimer();
        if (m_buffData.m_isForever)
        {
			m_timer.CountDownForever(m_buffData.m_intervalTime, 0f, m_buffData.m_immediatelyStartBuff,
				new TimerCallback(OnStart), new TimerCallbackWithTimePer(OnUpdate), new TimerCallback(OnInterval), new TimerCallback(OnEnd));
        }
        else
        {
			m_timer.CountDown(m_buffData.m_totalTime, m_buffData.m_intervalTime, 0f, m_buffData.m_immediatelyStartBuff,
                new TimerCallback(OnStart), new TimerCallbackWithTimePer(OnUpdate), new TimerCallback(OnInterval), new TimerCallback(OnEnd));
        }
        // EffectTf is evaluated once here; for 脚底 it dereferences Creater, so the creator must
        // already be resolvable.
        BuffEffectManager.CreateEffect(m_buffData.m_effectResName, EffectTf, m_buffData.m_delayDeleteEffectTime);
    }

    /// <summary>
    /// Restarts the existing timer and adds a clamped stack; it does not rebuild applied values, so
    /// OnApply is needed for the new OverlayDataApply to take effect.
    /// </summary>
    public void Reset()
    {
        m_timer.Reset();
        OverlayCount += 1;
    }

    private void OnStart()
    {

    }

    /// <summary>
    /// Rebuilds all stat accumulators and attack callbacks from scratch; repeated calls replace
    /// rather than add, because AddAction resets first.
    /// </summary>
    public void OnApply()
    {
        AddAction();
    }

    /// <summary>
    /// Runs on each timer update; only the 目标 data source does any work, and only while a target
    /// resolves.
    /// </summary>
    private void OnUpdate(float timePer)
    {
        if (Target != null) 
        {
            switch (m_buffData.m_dataSourceEnum)
            {
                case EnumBuffDataSource.无:
                    break;
                case EnumBuffDataSource.自身:
                    break;
                case EnumBuffDataSource.目标:
                    MonitorCharacterData();
                    break;
            }
        }
    }

    private void MonitorCharacterData()
    {
        // Clearing first means every delegate below reflects this update only; without it the +=
        // lines would stack a new delegate on each tick.
        ResetMonitorAction();
        #region 监听角色当前数值
        Character target = Target;
        Character self = Creater;
        if (target != null)
        {
            // 无 leaves the judge null, which skips the condition, linked-buff and monitor-bonus
            // block but not the replace block further down.
            Func<float, float, bool> jubgeFunc = null;
            switch (m_buffData.m_monitorValueJubgeType)
            {
                case BuffValueJubge.无:
                    break;
                case BuffValueJubge.大于等于:
                    jubgeFunc = (characterValue, limit) => { return characterValue >= limit; };
                    break;
                case BuffValueJubge.小于或等于:
                    jubgeFunc = (characterValue, limit) =>{ return characterValue <= limit; };
                    break;
            }
            if (jubgeFunc != null)
            {
                float targetValue = 0f;
                float limitValue = m_buffData.m_monitorJubgeValue;
                switch (m_buffData.m_monitorCharacterDataType)
                {
                    case CharacterDataType.无:
                        break;
                    case CharacterDataType.当前生命:
                        targetValue = target.DataManager.HpCur;
                        break;
                    case CharacterDataType.最大生命:
                        targetValue = target.DataManager.HpMaxTotal;
                        break;
                    case CharacterDataType.百分比生命:
                        targetValue = target.DataManager.HpPercent;
                        // Only the percent stat has its limit scaled, e.g. a configured 30 is
                        // compared as 0.3 against HpPercent.
                        limitValue /= 100f;
                        break;
                    case CharacterDataType.攻击力:
                        targetValue = target.DataManager.AttackTotal;
                        break;
                    case CharacterDataType.防御力:
                        targetValue = target.DataManager.DefenceTotal;
                        break;
                    case CharacterDataType.幸运力:
                        targetValue = target.DataManager.LuckTotal;
                        break;
                    case CharacterDataType.护盾值:
                        targetValue = target.DataManager.ShieldCur;
                        break;
                    case CharacterDataType.攻击速度:
                        targetValue = target.DataManager.AttackSpeedTotal;
                        break;
                }
                if (jubgeFunc(targetValue, limitValue))
                {
                    #region 满足条件触发某Buff
                    // Runs on every update in which the condition holds, with the creator as both
                    // the source and the target of the new buff.
                    BuffFactory.CreateBuff(m_buffData.m_monitorBuffId, self.CharacterGameId, self.CharacterGameId);
                    if (m_buffData.m_monitorIsEndParentBuff)
                    {
                        // This stops the timer, but the current pass still goes on to wire the
                        // monitor and replace delegates below.
                        End();
                    }
                    #endregion
                }
                else
                {
                    // When the condition fails, the creator's BuffManager is asked to drop the
                    // buff with the monitored id.
                    self.BuffManager.RemoveBuff(m_buffData.m_monitorBuffId);
                }
                // The closure ignores its argument and uses targetValue captured on this update,
                // e.g. 500 with m_monitorExtraValuePer 10 yields 50 for 增强 and -50 for 减低, while 无
                // yields 0.
                Func<Character, float> OnMonitorTargetValue = (Character p_target) =>
                {
                    float tempValue = 0f;
                    switch (m_buffData.m_monitorExtraValueChangeType)
                    {
                        case BuffValueChangeType.无:
                            break;
                        case BuffValueChangeType.增强:
                            tempValue = targetValue * (m_buffData.m_monitorExtraValuePer / 100f);
                            break;
                        case BuffValueChangeType.减低:
                            tempValue = -targetValue * (m_buffData.m_monitorExtraValuePer / 100f);
                            break;
                    }
                    return tempValue;
                };
                // 伤害 and 受伤 have no monitor field, and no case here feeds the HpCur, HpPer or
                // ShieldCur monitors.
                switch (m_buffData.m_monitorExtraExchangeTargetValueType)
                {
                    case CharacterExtraDataType.无:
                        break;
                    case CharacterExtraDataType.最大生命:
                        m_OnMonitorTargetHpMax += OnMonitorTargetValue;
                        break;
                    case CharacterExtraDataType.普攻:
                        m_OnMonitorTargetAttack += OnMonitorTargetValue;
                        break;
                    case CharacterExtraDataType.防御力:
                        m_OnMonitorTargetDefence += OnMonitorTargetValue;
                        break;
                    case CharacterExtraDataType.幸运力:
                        m_OnMonitorTargetLuck += OnMonitorTargetValue;
                        break;
                    case CharacterExtraDataType.攻速:
                        m_OnMonitorTargetAttackSpeed += OnMonitorTargetValue;
                        break;
                    case CharacterExtraDataType.伤害:
                        break;
                    case CharacterExtraDataType.受伤:
                        break;
                }
            }

            #region 监听角色某数值 替换 角色某数值
            // Runs whenever the target resolves, independent of the judge, so a replacement can be
            // installed with no condition configured.
            float replaceValue = 0f;
            switch (m_buffData.m_relpaceTargetValueType)
            {
                case CharacterDataType.无:
                    break;
                case CharacterDataType.当前生命:
                    replaceValue = target.DataManager.HpCur;
                    break;
                case CharacterDataType.最大生命:
                    replaceValue = target.DataManager.HpMaxTotal;
                    break;
                case CharacterDataType.百分比生命:
                    replaceValue = target.DataManager.HpPercent;
                    break;
                case CharacterDataType.攻击力:
                    replaceValue = target.DataManager.AttackTotal;
                    break;
                case CharacterDataType.防御力:
                    replaceValue = target.DataManager.DefenceTotal;
                    break;
                case CharacterDataType.幸运力:
                    replaceValue = target.DataManager.LuckTotal;
                    break;
                case CharacterDataType.护盾值:
                    replaceValue = target.DataManager.ShieldCur;
                    break;
                case CharacterDataType.攻击速度:
                    replaceValue = target.DataManager.AttackSpeedTotal;
                    break;
            }
            // Each replacement ignores the base value it is given and returns the captured target
            // stat; 当前生命, 百分比生命 and 护盾值 install no hook.
            switch (m_buffData.m_relpaceTargetValueToSelf)
            {
                case CharacterDataType.无:
                    break;
                case CharacterDataType.当前生命:
                    break;
                case CharacterDataType.最大生命:
                    m_onReplaceHpMaxBase += (x) => { return replaceValue; };
                    break;
                case CharacterDataType.百分比生命:
                    break;
                case CharacterDataType.攻击力:
                    m_onReplaceAttackBase += (x) => { return replaceValue; };
                    break;
                case CharacterDataType.防御力:
                    m_onReplaceDefenceBase += (x) => { return replaceValue; };
                    break;
                case CharacterDataType.幸运力:
                    m_onReplaceLuckBase += (x) => { return replaceValue; };
                    break;
                case CharacterDataType.护盾值:
                    break;
                case CharacterDataType.攻击速度:
                    m_onReplaceAttackSpeedBase += (x) => { return replaceValue; };
                    break;
            }
            #endregion
        }
        #endregion
    }

    private void ResetMonitorAction()
    {
        m_onReplaceHpMaxBase = null;
        m_onReplaceAttackBase = null;
        m_onReplaceDefenceBase = null;
        m_onReplaceLuckBase = null;
        m_onReplaceAttackSpeedBase = null;
        m_OnMonitorTargetHpCur = null;
        m_OnMonitorTargetHpMax = null;
        m_OnMonitorTargetHpPer = null;
        m_OnMonitorTargetAttack = null;
        m_OnMonitorTargetDefence = null;
        m_OnMonitorTargetLuck = null;
        m_OnMonitorTargetShieldCur = null;
        m_OnMonitorTargetAttackSpeed = null;
    }

    /// <summary>
    /// Acts only while the timer is enabled, so repeated calls end it once; requires StartBuff to
    /// have created m_timer.
    /// </summary>
    public void End()
    {
        if (m_timer.m_isEnabled)
        {
            m_timer.End();
        }
    }

    private void AddAction()
    {
        // Clearing first keeps repeated OnApply calls from doubling stat values or registering
        // callbacks twice.
        ResetData();
        switch (m_buffData.m_dataSourceEnum)
        {
            case EnumBuffDataSource.无:
                break;
            case EnumBuffDataSource.自身:
                // Only the 自身 source applies a fixed stat change here; the 目标 source contributes
                // through MonitorCharacterData instead.
                AddDataExtraAction(m_buffData.m_applyPropertyEnum, m_buffData.m_applyChangeType,
                    m_buffData.m_applyValueType, OverlayDataApply);
                break;
            case EnumBuffDataSource.目标:
                break;
        }
        if (m_buffData.m_useAction)
        {
            // Target is resolved when the callback fires, not now, so the buff goes to whichever
            // character is first in the list at that moment.
            AddAttackActionSimple(m_buffData.m_useAttackAction,
                    () => BuffFactory.CreateBuff(m_buffData.m_attackActionBuffId, CreaterId, Target.CharacterGameId));
        }
        Action<float> OnAttackEnd = null;
        switch (m_buffData.m_attackEndWithValueDispose)
        {
            case AttackActionValueDispose.无:
                break;
            case AttackActionValueDispose.持续回血效果:
                // Unlike the lambda above, the method group binds to the current target's
                // DataManager at apply time.
                OnAttackEnd = Target.DataManager.AddHpCur;
                break;
            case AttackActionValueDispose.持续护盾效果:
                OnAttackEnd = Target.DataManager.AddShieldCur;
                break;
        }
        if (OnAttackEnd != null)
        {
            // Scales the reported value by a percentage before passing it on, e.g. 200 with
            // m_attackEndWithValueDisposeExValue 25 passes 50.
            m_onAttackEndWithValue += (attackValue) => 
            {
                float newValue = attackValue * (m_buffData.m_attackEndWithValueDisposeExValue / 100f);
                OnAttackEnd(newValue);
            };
        }
        // Only 施法结束后 wires End to an attack timing; the other values register nothing here.
        switch (m_buffData.m_endTiming)
        {
            case BuffEndTiming.不结束:
                break;
            case BuffEndTiming.持续时间结束时:
                break;
            case BuffEndTiming.施法结束后:
                AddAttackActionSimple(m_buffData.m_isEndOnAttack, End);
                break;
        }
    }

    /// <summary>
    /// Registers the same action through both overloads; the parameterless one covers 攻击前, 攻击后, 死亡时
    /// and 复活时 and the float one only 受到攻击, so each timing except None lands in exactly one event.
    /// </summary>
    private void AddAttackActionSimple(AttackActionTiming timing, Action ac)
    {
        AddAttackAction(timing, () => ac());
        AddAttackAction(timing,(Action<float>)((float f1) => ac()));
    }

    /// <summary>
    /// None and 受到攻击 register nothing here; the float overload takes 受到攻击.
    /// </summary>
    private void AddAttackAction(AttackActionTiming timing,Action ac)
    {
        switch(timing)
        {
            case AttackActionTiming.None:
                break;
            case AttackActionTiming.攻击前:
                m_onAttackStart += ac;
                break;
            case AttackActionTiming.攻击后:
                m_onAttackEnd += ac;
                break;
            case AttackActionTiming.受到攻击:
                break;
            case AttackActionTiming.死亡时:
                m_onDeath += ac;
                break;
            case AttackActionTiming.复活时:
                m_onResurrection += ac;
                break;
        }
    }

    private void AddAttackAction(AttackActionTiming timing, Action<float> ac)
    {
        switch (timing)
        {
            case AttackActionTiming.None:
                break;
            case AttackActionTiming.攻击前:
                break;
            case AttackActionTiming.攻击后:
                break;
            case AttackActionTiming.受到攻击:
                m_onAttackEndWithValue += ac;
                break;
            case AttackActionTiming.死亡时:
                break;
            case AttackActionTiming.复活时:
                break;
        }
    }

    /// <summary>
    /// Runs on each timer interval; the interval buff goes to the whole TargetList even when no
    /// single Target resolves.
    /// </summary>
    private void OnInterval()
    {
        BuffFactory.CreateBuff(m_buffData.m_intervalBuffId, CreaterId, TargetList);
        #region Attack Action
        if (Target != null)
        {
            if (m_buffData.m_useAction && m_buffData.m_useIntervalAction)
            {
                BuffFactory.CreateBuff(m_buffData.m_useIntervalActionBuffId,
                   CreaterId, Target.CharacterGameId);
                // Both positions are read before either is written, so the creator and the first
                // target trade places rather than both ending at one spot.
                if (m_buffData.m_isExchangePosition)
                {
                    // Target is looked up again on every access, so it is checked anew after the
                    // buff creation above.
                    if (Target != null)
                    {
                        Vector3 creatorPos = Creater.TransformManager.LoaclPosition;
                        Vector3 targetPos = Target.TransformManager.LoaclPosition;
                        Creater.TransformManager.LoaclPosition = targetPos;
                        Target.TransformManager.LoaclPosition = creatorPos;
                    }
                }
            }
        }
        #endregion
        // Adjusts only the first target, by the per-stack interval amount, e.g. with 减低 on 当前生命
        // and OverlayDataInterval 15, current HP drops by 15 each tick.
        if (Target != null)
        {
            switch (m_buffData.m_intervalProperty)
            {
                case EnumCharacterChangeValue.无:
                    break;
                case EnumCharacterChangeValue.当前生命:
                    switch (m_buffData.m_intervalAddType)
                    {
                        case BuffValueChangeType.无:
                            break;
                        case BuffValueChangeType.增强:
                            Target.DataManager.AddHpCur(OverlayDataInterval);
                            break;
                        case BuffValueChangeType.减低:
                            Target.DataManager.ReduceHpCur(OverlayDataInterval);
                            break;
                    }
                    break;
                case EnumCharacterChangeValue.护盾:
                    switch (m_buffData.m_intervalAddType)
                    {
                        case BuffValueChangeType.无:
                            break;
                        case BuffValueChangeType.增强:
                            Target.DataManager.AddShieldCur(OverlayDataInterval);
                            break;
                        case BuffValueChangeType.减低:
                            Target.DataManager.ReduceShieldCur(OverlayDataInterval);
                            break;
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Only 在目标身上 removes this buff, from the character found by TargetMgr.m_createrId; 效果节点 and
    /// other values remove nothing here.
    /// </summary>
    private void OnEnd()
    {
        switch(m_buffData.m_enumCreateBuffTransform)
        {
            case EnumCreateBuffTransform.在目标身上:
                Character self = TargetHelper.GetCharacter(TargetMgr.m_createrId);
                if (self != null)
                {
                    self.BuffManager.RemoveBuff(this);
                }
                break;
            case EnumCreateBuffTransform.效果节点:
                break;
        }        
    }
    #region 数据增加
    /// <summary>
    /// Picks one accumulator and one of its four methods, then passes value to it. The four
    /// candidates are filtered by value type, then by change type, and the first survivor is
    /// called; e.g. 百分比 with 增强 and value 20 leaves PerAdd, which receives 0.2.
    /// </summary>
    private void AddDataExtraAction(CharacterExtraDataType dataType, BuffValueChangeType buffChangeType, BuffValueType buffType, float value)
    {
        m_actionData.Clear();
        BuffExtraData extraData = null;
        List<ActionData> actionTempList = null;
        switch (dataType)
        {
            case CharacterExtraDataType.无:
                // Returns before any accumulator is touched; m_actionData has already been
                // cleared.
                return;
            case CharacterExtraDataType.最大生命:
                extraData = m_hpMax;
                break;
            case CharacterExtraDataType.普攻:
                extraData = m_attack;
                break;
            case CharacterExtraDataType.防御力:
                extraData = m_defence;
                break;
            case CharacterExtraDataType.幸运力:
                extraData = m_luck;
                break;
            case CharacterExtraDataType.攻速:
                extraData = m_attackSpeed;
                break;
            case CharacterExtraDataType.伤害:
                extraData = m_damage;
                break;
            case CharacterExtraDataType.受伤:
                extraData = m_beDamage;
                break;
        }
        m_actionData.Add(new ActionData(BuffValueType.绝对值, BuffValueChangeType.增强, extraData.ExtraAdd));
        m_actionData.Add(new ActionData(BuffValueType.绝对值, BuffValueChangeType.减低, extraData.ExtraSub));
        m_actionData.Add(new ActionData(BuffValueType.百分比, BuffValueChangeType.增强, extraData.PerAdd));
        m_actionData.Add(new ActionData(BuffValueType.百分比, BuffValueChangeType.减低, extraData.PerSub));
        switch (buffType)
        {
            case BuffValueType.None:
                break;
            case BuffValueType.绝对值:
                actionTempList = m_actionData.FindAll(p_buffType => p_buffType.buffType != buffType);
                foreach (ActionData tempData in actionTempList)
                {
                    m_actionData.Remove(tempData);
                }
                actionTempList = null;
                break;
            case BuffValueType.百分比:
                // Percent values are divided by 100 before filtering, so the chosen method
                // receives a fraction.
                value /= 100f;
                actionTempList = m_actionData.FindAll(p_buffType => p_buffType.buffType != buffType);
                foreach (ActionData tempData in actionTempList)
                {
                    m_actionData.Remove(tempData);
                }
                actionTempList = null;
                break;
        }
        switch (buffChangeType)
        {
            case BuffValueChangeType.无:
                break;
            case BuffValueChangeType.增强:
                actionTempList = m_actionData.FindAll(p_buffChangeType => p_buffChangeType.buffChangeType != buffChangeType);
                foreach (ActionData tempData in actionTempList)
                {
                    m_actionData.Remove(tempData);
                }
                actionTempList = null;
                break;
            case BuffValueChangeType.减低:
                actionTempList = m_actionData.FindAll(p_buffChangeType => p_buffChangeType.buffChangeType != buffChangeType);
                foreach (ActionData tempData in actionTempList)
                {
                    m_actionData.Remove(tempData);
                }
                actionTempList = null;
                break;
        }
        // When a filter is skipped by None or 无, several candidates remain and insertion order
        // decides: ExtraAdd, then ExtraSub, then PerAdd, then PerSub.
        if (m_actionData.Count > 0)
        {
            m_actionData[0].action((float)value);
        }
    }
    #endregion
    /// <summary>
    /// Clears the callback hooks and zeroes all eight accumulators; the monitor and replace
    /// delegates are left to ResetMonitorAction.
    /// </summary>
    private void ResetData()
    {
        m_onAttackStart = null;
        m_onAttackEnd = null;
        m_onAttackEndWithValue = null;
        m_onDeath = null;
        m_onResurrection = null;

        m_hpMax.ResetValue();
        m_attack.ResetValue();
        m_defence.ResetValue();
        m_luck.ResetValue();
        m_shield.ResetValue();
        m_attackSpeed.ResetValue();
        m_damage.ResetValue();
        m_beDamage.ResetValue();
    }
}

/// <summary>
/// Concrete Buff with no added behavior, usable where the abstract base cannot be instantiated.
/// </summary>
public class BuffNone : Buff
{
    public BuffNone(BuffData buffData) : base(buffData)
    {

    }
}
