using System.Collections.Generic;
using ProtoBuf;

/// <summary>
/// buff数据
/// </summary>
[ProtoContract]
public class BuffData
{
    /// <summary>
    /// buffID
    /// </summary>
    [ProtoMember (1)]
    public string m_buffId;

    /// <summary>
    /// buff名称
    /// </summary>
    [ProtoMember (2)]
    public string m_buffName;

    /// <summary>
    /// buff描述
    /// </summary>
    [ProtoMember (3)]
    public string m_buffDescription;

    /// <summary>
    /// 效果资源名称
    /// </summary>
    [ProtoMember (41)]
    public string m_effectResName;

    /// <summary>
    /// 特效的翻转类型
    /// </summary>
    [ProtoMember (63)]
    public EnumBuffEffectTFType m_enumBuffEffectTFType;

    /// <summary>
    /// 延迟删除特效的时长
    /// </summary>
    [ProtoMember (42)]
    public float m_delayDeleteEffectTime;

    /// <summary>
    /// buff分层标识
    /// </summary>
    public EnumBuffReplaceLayer1 m_enumBuffLayer1;

    /// <summary>
    /// buff替换层级类型
    /// </summary>
    public EnumBuffReplaceLayer2 m_enumBuffLayer2;

    /// <summary>
    /// 创建buff的变换类型
    /// </summary>
    [ProtoMember (11)]
    public EnumCreateBuffTransform m_enumCreateBuffTransform;

    /// <summary>
    /// 是主buff 还是复buff
    /// </summary>
    [ProtoMember (38)]
    public bool m_isMainBuff;

    /// <summary>
    /// buff创建者类型M
    /// </summary>
    [ProtoMember (15)]
    public EnumBuffActType m_enumBuffCreaterType;

    /// <summary>
    /// buff选定目标条件
    /// </summary>
    [ProtoMember (50)]
    public EnumSelectTargetCondition01 m_enumSelectTargetCondition01;

    /// <summary>
    /// buff选定目标条件
    /// </summary>
    [ProtoMember (65)]
    public EnumSelectTargetCondition02 m_enumSelectTargetCondition02;

    /// <summary>
    /// buff选定目标条件
    /// </summary>
    [ProtoMember (64)]
    public EnumSelectTargetCondition03 m_enumSelectTargetCondition03;

    /// <summary>
    /// buff选定目标条件
    /// </summary>
    [ProtoMember (32)]
    public EnumSelectTargetCondition04 m_enumSelectTargetCondition04;

    /// <summary>
    /// 选择特定职业目标
    /// </summary>
    [ProtoMember (39)]
    public EnumCharacterProfession m_enumSelectTargetWithProfession;

    /// <summary>
    /// 选择目标是否是血量
    /// </summary>
    [ProtoMember (28)]
    public EnumSelectTargetCondition06 m_enumSelectTargetCondition06;

    /// <summary>
    /// 范围半径
    /// </summary>
    [ProtoMember (43)]
    public float m_buffRadiusRange;

    /// <summary>
    /// 作用扇形夹角
    /// </summary>
    [ProtoMember (44)]
    public float m_buffAngle;

    /// <summary>
    /// 获取对象的来源
    /// </summary>
    [ProtoMember (51)]
    public EnumBuffTargetFrom m_enumBuffTargetFrom;

    /// <summary>
    /// 是否是永久的
    /// </summary>
    [ProtoMember (4)]
    public bool m_isForever;

    /// <summary>
    /// 总时间
    /// </summary>
    [ProtoMember (5)]
    public float m_totalTime;

    /// <summary>
    /// buff工作的时间间隔
    /// </summary>
    [ProtoMember (6)]
    public float m_intervalTime;

    /// <summary>
    /// 是否是立即启动buff
    /// </summary>
    [ProtoMember (66)]
    public bool m_immediatelyStartBuff;

    /// <summary>
    /// 间隔调用buffId
    /// </summary>
    [ProtoMember (49)]
    public string m_intervalBuffId;

    /// <summary>
    /// buff停止时机
    /// </summary>
    [ProtoMember (7)]
    public BuffEndTiming m_endTiming;

    /// <summary>
    /// 数值变动来源
    /// </summary>
    [ProtoMember (29)]
    public EnumBuffDataSource m_dataSourceEnum;

    /// <summary>
    /// 作用属性
    /// </summary>
    [ProtoMember (8)]
    public CharacterExtraDataType m_applyPropertyEnum;

    /// <summary>
    /// 作用数值变动类型
    /// </summary>
    [ProtoMember (9)]
    public BuffValueChangeType m_applyChangeType;

    /// <summary>
    /// 作用数值变动值的类型
    /// </summary>
    [ProtoMember (10)]
    public BuffValueType m_applyValueType;

    /// <summary>
    /// 作用数值列表
    /// </summary>
    [ProtoMember (14)]
    public List<float> m_applyList = new List<float>();

    /// <summary>
    /// 间隔作用属性
    /// </summary>
    [ProtoMember (30)]
    public EnumCharacterChangeValue m_intervalProperty;

    /// <summary>
    /// 间隔作用方式
    /// </summary>
    [ProtoMember (37)]
    public BuffValueChangeType m_intervalAddType;

    /// <summary>
    /// 间隔作用列表
    /// </summary>
    [ProtoMember (40)]
    public List<float> m_intervalList = new List<float>();

    /// <summary>
    /// 监控值修改的值属性类型
    /// </summary>
    [ProtoMember (31)]
    public CharacterDataType m_monitorCharacterDataType;

    /// <summary>
    /// 用什么来判断比较
    /// </summary>
    [ProtoMember (33)]
    public BuffValueJubge m_monitorValueJubgeType;

    /// <summary>
    /// 判断对比值
    /// </summary>
    [ProtoMember (35)]
    public float m_monitorJubgeValue;

    /// <summary>
    /// 监控上次的buffId
    /// </summary>
    [ProtoMember (36)]
    public string m_monitorBuffId;

    /// <summary>
    /// 监控上次的buffId是否是结束父buff
    /// </summary>
    [ProtoMember (19)]
    public bool m_monitorIsEndParentBuff;

    /// <summary>
    /// 检测额外交换属性的类型值
    /// </summary>
    [ProtoMember (12)]
    public CharacterExtraDataType m_monitorExtraExchangeTargetValueType;

    /// <summary>
    /// 检测额外交换属性变化的类型
    /// </summary>
    [ProtoMember (13)]
    public BuffValueChangeType m_monitorExtraValueChangeType;

    /// <summary>
    /// 检测额外交换属性值
    /// </summary>
    [ProtoMember (20)]
    public float m_monitorExtraValuePer;

    /// <summary>
    /// 值交换的修改端
    /// </summary>
    [ProtoMember (23)]
    public CharacterDataType m_relpaceTargetValueType;

    /// <summary>
    /// 值交换的被修改端
    /// </summary>
    [ProtoMember (24)]
    public CharacterDataType m_relpaceTargetValueToSelf;

    /// <summary>
    /// 是否使用行动
    /// </summary>
    [ProtoMember (16)]
    public bool m_useAction;

    /// <summary>
    /// 使用攻击动作
    /// </summary>
    [ProtoMember (17)]
    public AttackActionTiming m_useAttackAction;

    /// <summary>
    /// 是否能进行攻击
    /// </summary>
    [ProtoMember (56)]
    public bool m_canCharacterAttack;

    /// <summary>
    /// 攻击是否忽略护盾
    /// </summary>
    [ProtoMember (34)]
    public bool m_attackIgnoreShield;

    /// <summary>
    /// 攻击时是否没收目标的护盾
    /// </summary>
    [ProtoMember (57)]
    public bool m_attackClearTargetShield;

    /// <summary>
    /// 没收目标护盾的百分比
    /// </summary>
    [ProtoMember (58)]
    public float m_attackClearTargetShieldPercent;

    /// <summary>
    /// 是否是冲刺攻击
    /// </summary>
    [ProtoMember (46)]
    public bool m_isSpurtingAttack;

    /// <summary>
    /// 冲刺攻击的半径
    /// </summary>
    [ProtoMember (47)]
    public float m_spurtingAttackRadius;

    /// <summary>
    /// 冲刺攻击的半角
    /// </summary>
    [ProtoMember (48)]
    public float m_spurtingAttackAngle;

    /// <summary>
    /// 冲刺攻击产生伤害的数值比
    /// </summary>
    [ProtoMember (52)]
    public float m_spurtingAttackDamagePerValue;

    /// <summary>
    /// 开启额外对象检测
    /// </summary>
    [ProtoMember (53)]
    public bool m_preAttackDamageAnthorTarget;

    /// <summary>
    /// 额外对象检测的碰撞范围
    /// </summary>
    [ProtoMember (54)]
    public float m_preAttackDamageAnthorTargetRadius;

    /// <summary>
    /// 额外对象检测的受伤值
    /// </summary>
    [ProtoMember (55)]
    public float m_preAttackDamageAnthorTargetPerValue;

    /// <summary>
    /// 死掉后是否可以复活
    /// </summary>
    [ProtoMember (59)]
    public bool m_canResurrecte;

    /// <summary>
    /// 复活时间
    /// </summary>
    [ProtoMember (60)]
    public float m_resurrecteTime;

    /// <summary>
    /// 复活时血量恢复百分比
    /// </summary>
    [ProtoMember (61)]
    public float m_resurrecteHpPercentValue;

    /// <summary>
    /// 攻击动作结束时数值处理的方法
    /// </summary>
    [ProtoMember (21)]
    public AttackActionValueDispose m_attackEndWithValueDispose;

    /// <summary>
    /// 攻击动作结束时数值处理时调整的额外参数值
    /// </summary>
    [ProtoMember (22)]
    public float m_attackEndWithValueDisposeExValue;

    /// <summary>
    /// 攻击动作结束时的执行的buff
    /// </summary>
    [ProtoMember (18)]
    public string m_attackActionBuffId;

    /// <summary>
    /// 是否使用间隔的攻击动作
    /// </summary>
    [ProtoMember (25)]
    public bool m_useIntervalAction;

    /// <summary>
    /// 使用来间隔攻击动作的BuffId
    /// </summary>
    [ProtoMember (26)]
    public string m_useIntervalActionBuffId;

    /// <summary>
    /// 是否交换位置
    /// </summary>
    [ProtoMember (62)]
    public bool m_isExchangePosition;

    /// <summary>
    /// 对象攻击时触发
    /// </summary>
    [ProtoMember (27)]
    public AttackActionTiming m_isEndOnAttack;

    /// <summary>
    /// buff对象数量
    /// </summary>
    [ProtoMember (45)]
    public int m_buffTargetCount = 1;

    /// <summary>
    /// Defaults to 1, and protobuf-net skips the field when writing 1 unless told otherwise, so old
    /// data without tag 67 reads back as 1 only because the initializer runs first.
    /// </summary>
    [ProtoMember (67)]
    public float m_effectSize = 1;

    /// <summary>
    /// Highest usable stack index, taken from the longer of the two lists; a list Count is never
    /// negative, so the first check never passes. Example: apply has 3 values and interval has 5,
    /// giving 4. With both lists empty the result is -1.
    /// </summary>
    public int OverlayCount
    {
        get
        {
            if (m_intervalList.Count < 0 && m_applyList.Count < 0)
            {
                return 0;
            }
            if (m_applyList.Count < m_intervalList.Count)
            {
                return m_intervalList.Count - 1;
            }
            else
            {
                return m_applyList.Count - 1;
            }
        }
    }

    /// <summary>
    /// 获取叠加层伤害值
    /// </summary>
    /// <param name="index">索引</param>
    /// <returns>伤害值</returns>
    public float OverlayDataApply(int index)
    {
        // An empty list yields 0 rather than throwing.
        if (m_applyList.Count <= 0)
        {
            return 0;
        }
        // Out-of-range indexes are clamped to the ends. Example: with 3 values, index 7 reads
        // element 2 and index -1 reads element 0.
        if (index > m_applyList.Count - 1)
        {
            index = m_applyList.Count - 1;
        }
        else if (index < 0)
        {
            index = 0;
        }
        return m_applyList[index];
    }

    /// <summary>
    /// 获取叠加层间隔值
    /// </summary>
    /// <param name="index">索引</param>
    /// <returns>伤害值</returns>
    public float OverlayDataInterval(int index)
    {
        // Same clamping as the apply list: empty gives 0, and indexes outside the range read the
        // first or last value.
        if (m_intervalList.Count <= 0)
        {
            return 0;
        }
        if (index > m_intervalList.Count - 1)
        {
            index = m_intervalList.Count - 1;
        }
        else if (index < 0)
        {
            index = 0;
        }
        return m_intervalList[index];
    }
}
