/*
 * Defines skill data serialized with protobuf-net: SkillData holds identity text, a target
 * condition, a total time, a directivity flag and an ordered list of SkillNodeBaseData nodes. Each
 * node names a next node and carries a SkillNodeEventData payload whose meaningful fields depend
 * on the event type. Constructors fill only the fields that the given trigger or event type uses
 * and leave the rest at their defaults. The unserialized Time and Event node classes and the
 * SkillNodeEventData* classes copy a node or payload into a type-specific shape, sharing rather
 * than copying the referenced payload object.
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoBuf;

/// <summary>
/// The wire format is keyed on the ProtoMember numbers 1 to 7, so renumbering a field makes earlier
/// serialized skills read into the wrong field or none.
/// </summary>
[ProtoContract]
public class SkillData
{
    /// <summary>
    /// 技能ID
    /// </summary>
    [ProtoMember (1)]
    public string m_skillID;

    /// <summary>
    /// 技能名称
    /// </summary>
    [ProtoMember (2)]
    public string m_skillName;

    /// <summary>
    /// 技能描述
    /// </summary>
    [ProtoMember (3)]
    public string m_skillDescription;

    /// <summary>
    /// 技能目标条件
    /// </summary>
    [ProtoMember (4)]
    public EnumSelectTargetCondition01 m_enumSKillSelectTargetCondition01;

    /// <summary>
    /// 技能总共时长
    /// </summary>
    [ProtoMember (5)]
    public float m_totalTime;

    /// <summary>
    /// 技能是否需要方向朝向
    /// </summary>
    [ProtoMember (6)]
    public EnumSkillIsDirectivity m_enumSkillIsDirectivity;

    /// <summary>
    /// 技能节点
    /// </summary>
    [ProtoMember (7)]
    public List<SkillNodeBaseData> m_skillNodeData = new List<SkillNodeBaseData>();

    /// <summary>
    /// 空构造
    /// </summary>
    public SkillData()
    {
        // Strings start empty instead of null, and protobuf-net sets only the members present in
        // the data, so a skill read without a name still holds "" there. The list from the field
        // initializer is replaced by another empty list here.
        m_skillID = "";
        m_skillName = "";
        m_skillDescription = "";
        m_skillNodeData = new List<SkillNodeBaseData> ();
    }

    public SkillData(string skillID, string skillName, string skillDescription, EnumSelectTargetCondition01 enumSKillSelectTargetCondition01, float totalTime, EnumSkillIsDirectivity enumSkillIsDirectivity, List<SkillNodeBaseData> skillNodeData)
    {
        this.m_skillID = skillID;
        this.m_skillName = skillName;
        this.m_skillDescription = skillDescription;
        this.m_enumSKillSelectTargetCondition01 = enumSKillSelectTargetCondition01;
        this.m_totalTime = totalTime;
        this.m_enumSkillIsDirectivity = enumSkillIsDirectivity;
        // The caller's list is stored by reference, not copied, so later changes to that list
        // change this skill's nodes; a null argument leaves m_skillNodeData null.
        this.m_skillNodeData = skillNodeData;
    }
}

/// <summary>
/// One step of a skill. Whether m_startTime and m_endTime or m_thisNodeName gets set depends on
/// m_nodeTriggerType, as the two constructors below show.
/// </summary>
[ProtoContract]
public class SkillNodeBaseData
{
    /// <summary>
    /// 节点名称
    /// </summary>
    [ProtoMember (1)]
    public string m_name;

    /// <summary>
    /// 节点触发类型
    /// </summary>
    [ProtoMember (2)]
    public SkillNodeTriggerType m_nodeTriggerType;

    /// <summary>
    /// 节点事件类型
    /// </summary>
    [ProtoMember (3)]
    public SkillEventType m_nodeEventType;

    /// <summary>
    /// 节点事件数据
    /// </summary>
    [ProtoMember (4)]
    public SkillNodeEventData m_nodeEventData;

    /// <summary>
    /// 下一个节点名称
    /// </summary>
    [ProtoMember (5)]
    public string m_nextNodeName;

    /// <summary>
    /// 执行下一个节点数据来源
    /// </summary>
    [ProtoMember (6)]
    public EnumNextNodeDataFrom m_enumNextNodeDataFrom;

    /// <summary>
    /// 节点开始事件
    /// </summary>
    [ProtoMember (7)]
    public float m_startTime;

    /// <summary>
    /// 节点结束时间
    /// </summary>
    [ProtoMember (8)]
    public float m_endTime;

    /// <summary>
    /// 当前节点名
    /// </summary>
    [ProtoMember (9)]
    public string m_thisNodeName;

    /// <summary>
    /// 空构造
    /// </summary>
    public SkillNodeBaseData()
    {

    }

    public SkillNodeBaseData(string name, SkillNodeTriggerType triggerType, SkillEventType eventType, string nextNodeName, EnumNextNodeDataFrom nextNodeDataFrom, SkillNodeEventData nodeData, float startTime, float endTime)
    {
        this.m_name = name;
        this.m_nodeTriggerType = triggerType;
        this.m_nodeEventType = eventType;
        this.m_nextNodeName = nextNodeName;
        this.m_enumNextNodeDataFrom = nextNodeDataFrom;
        this.m_nodeEventData = nodeData;
        // Only a Time trigger keeps startTime and endTime; for None or Event both stay 0 and the
        // arguments are dropped. For example, an Event node built with 1.5 and 3 still reads 0 and
        // 0.
        switch (m_nodeTriggerType)
        {
            case SkillNodeTriggerType.None:
                break;
            case SkillNodeTriggerType.Time:
                this.m_startTime = startTime;
                this.m_endTime = endTime;
                break;
            case SkillNodeTriggerType.Event:
                break;
        }
    }

    public SkillNodeBaseData(string name, SkillNodeTriggerType triggerType, SkillEventType eventType, string nextNodeName, EnumNextNodeDataFrom nextNodeDataFrom, SkillNodeEventData nodeData, string thisNodeName)
    {
        this.m_name = name;
        this.m_nodeTriggerType = triggerType;
        this.m_nodeEventType = eventType;
        this.m_nextNodeName = nextNodeName;
        this.m_enumNextNodeDataFrom = nextNodeDataFrom;
        this.m_nodeEventData = nodeData;
        // This mirrors the time overload: only an Event trigger keeps thisNodeName, and
        // m_startTime and m_endTime stay 0 whatever the trigger.
        switch (m_nodeTriggerType)
        {
            case SkillNodeTriggerType.None:
                break;
            case SkillNodeTriggerType.Time:
                break;
            case SkillNodeTriggerType.Event:
                this.m_thisNodeName = thisNodeName;
                break;
        }
    }
}

/// <summary>
/// A union-style payload: one class carries the fields of every event kind, and each constructor
/// overload fills the subset for one kind. m_eventType has no ProtoMember, so it is not serialized
/// and reads back as its default after deserialization; the event type written to the wire is the
/// owning node's m_nodeEventType.
/// </summary>
[ProtoContract]
public class SkillNodeEventData
{
    /// <summary>
    /// 事件类型
    /// </summary>
    public SkillEventType m_eventType;

    /// <summary>
    /// 节点目标
    /// </summary>
    [ProtoMember (15)]
    public SkillNodeEventTarget m_eventTarget;

    /// <summary>
    /// 特效的名称
    /// </summary>
    [ProtoMember (1)]
    public string m_effectName;

    /// <summary>
    /// 延迟删除特效的时长
    /// </summary>
    [ProtoMember (14)]
    public float m_delayDeleteEffectTime;

    /// <summary>
    /// 动作的名称
    /// </summary>
    [ProtoMember (4)]
    public string m_animClipName;

    /// <summary>
    /// 节点时机
    /// </summary>
    [ProtoMember (5)]
    public float m_timing;

    /// <summary>
    /// 下一个节点名称
    /// </summary>
    [ProtoMember (6)]
    public string m_nextNodeName;

    /// <summary>
    /// 创造预设的名称
    /// </summary>
    [ProtoMember (7)]
    public string m_prefabName;

    /// <summary>
    /// 推进的速度
    /// </summary>
    [ProtoMember (8)]
    public float m_speed;

    /// <summary>
    /// 类型
    /// </summary>
    [ProtoMember (9)]
    public EnumSkillCreationTargetType m_targetType;

    /// <summary>
    /// 碰到第一个对象是否停止
    /// </summary>
    [ProtoMember (10)]
    public bool m_isStopWhenCollideFirstCharacter;

    /// <summary>
    /// 生命周期（飞行距离）
    /// </summary>
    [ProtoMember (11)]
    public float m_lifeDistance;

    /// <summary>
    /// 生命周期（飞行时间）
    /// </summary>
    [ProtoMember (12)]
    public float m_lifeTime;

    /// <summary>
    /// 被创建的buffId
    /// </summary>
    [ProtoMember (13)]
    public string m_buffId;

    /// <summary>
    /// 空构造
    /// </summary>
    public SkillNodeEventData()
    {

    }

    /// <summary>
    /// 赋值基本项
    /// </summary>
    public SkillNodeEventData(SkillEventType skillEventType, SkillNodeEventTarget eventTarget)
    {
        // Every overload below chains to this constructor, so the event type and target are set
        // before the kind-specific fields.
        m_eventType = skillEventType;
        m_eventTarget = eventTarget;
    }

    public SkillNodeEventData(SkillEventType skillEventType, string effectResName, float delayDeleteEffectTime, SkillNodeEventTarget nodeEventCharacter) : this(skillEventType, nodeEventCharacter)
    {
        // Effect fields are stored only for CreateEffect; with any other type the effect name and
        // delay are discarded.
        switch (skillEventType)
        {
            case SkillEventType.None:
                break;
            case SkillEventType.CreateEffect:
                m_effectName = effectResName;
                m_delayDeleteEffectTime = delayDeleteEffectTime;
                break;
            case SkillEventType.PlayAnimation:
                break;
            case SkillEventType.CreateCreation:
                break;
            case SkillEventType.CreateBuff:
                break;
        }
    }

    /// <summary>
    /// Stores the animation fields whatever skillEventType is, unlike the effect and buff
    /// overloads, which check the type first.
    /// </summary>
    public SkillNodeEventData(SkillEventType skillEventType, string animClipName, float timing, string nextNodeName, SkillNodeEventTarget nodeEventCharacter) : this(skillEventType, nodeEventCharacter)
    {
        m_animClipName = animClipName;
        m_timing = timing;
        m_nextNodeName = nextNodeName;
    }

    /// <summary>
    /// Likewise stores all creation fields without checking skillEventType.
    /// </summary>
    public SkillNodeEventData(SkillEventType skillEventType, string prefabName, float speed, EnumSkillCreationTargetType targetType, bool isStopWhenCollideFirstCharacter, float lifeDistance, float lifeTime, SkillNodeEventTarget nodeEventCharacter) : this(skillEventType, nodeEventCharacter)
    {
        m_prefabName = prefabName;
        m_speed = speed;
        m_targetType = targetType;
        m_isStopWhenCollideFirstCharacter = isStopWhenCollideFirstCharacter;
        m_lifeDistance = lifeDistance;
        m_lifeTime = lifeTime;
    }

    public SkillNodeEventData(SkillEventType skillEventType, string buffId, SkillNodeEventTarget nodeEventCharacter) : this(skillEventType, nodeEventCharacter)
    {
        // buffId is kept only for CreateBuff; otherwise m_buffId stays null.
        switch (skillEventType)
        {
            case SkillEventType.None:
                break;
            case SkillEventType.CreateEffect:
                break;
            case SkillEventType.PlayAnimation:
                break;
            case SkillEventType.CreateCreation:
                break;
            case SkillEventType.CreateBuff:
                m_buffId = buffId;
                break;
        }
    }
}

/// <summary>
/// 技能节点数据基类
/// </summary>
public class SkillNodeBaseDataTime
{
    /// <summary>
    /// 节点名称
    /// </summary>
    public string m_name;

    /// <summary>
    /// 节点触发类型
    /// </summary>
    public SkillNodeTriggerType m_nodeTriggerType;

    /// <summary>
    /// 节点事件类型
    /// </summary>
    public SkillEventType m_nodeEventType;

    /// <summary>
    /// 节点事件数据
    /// </summary>
    public SkillNodeEventData m_nodeEventData;

    /// <summary>
    /// 下一个节点名称
    /// </summary>
    public string m_nextNodeName;

    /// <summary>
    /// 执行下一个节点数据来源
    /// </summary>
    public EnumNextNodeDataFrom m_enumNextNodeDataFrom;

    /// <summary>
    /// 节点开始事件
    /// </summary>
    public float m_startTime;

    /// <summary>
    /// 节点结束时间
    /// </summary>
    public float m_endTime;

    /// <summary>
    /// Copies a node into a time-triggered view: both times are copied, but m_thisNodeName is not.
    /// m_nodeEventData is the same object as in dataBase, so edits through either are seen by both.
    /// A null dataBase throws NullReferenceException.
    /// </summary>
    public SkillNodeBaseDataTime(SkillNodeBaseData dataBase)
    {
        this.m_name = dataBase.m_name;
        this.m_nodeTriggerType = dataBase.m_nodeTriggerType;
        this.m_nodeEventType = dataBase.m_nodeEventType;
        this.m_nextNodeName = dataBase.m_nextNodeName;
        this.m_enumNextNodeDataFrom = dataBase.m_enumNextNodeDataFrom;
        this.m_nodeEventData = dataBase.m_nodeEventData;
        this.m_startTime = dataBase.m_startTime;
        this.m_endTime = dataBase.m_endTime;
    }
}

/// <summary>
/// 技能节点数据基类
/// </summary>
public class SkillNodeBaseDataEvent
{
    /// <summary>
    /// 节点名称
    /// </summary>
    public string m_name;

    /// <summary>
    /// 节点触发类型
    /// </summary>
    public SkillNodeTriggerType m_nodeTriggerType;

    /// <summary>
    /// 节点事件类型
    /// </summary>
    public SkillEventType m_nodeEventType;

    /// <summary>
    /// 节点事件数据
    /// </summary>
    public SkillNodeEventData m_nodeEventData;

    /// <summary>
    /// 下一个节点名称
    /// </summary>
    public string m_nextNodeName;

    /// <summary>
    /// 执行下一个节点数据来源
    /// </summary>
    public EnumNextNodeDataFrom m_enumNextNodeDataFrom;

    /// <summary>
    /// 当前节点名
    /// </summary>
    public string m_thisNodeName;

    /// <summary>
    /// Event-triggered view of a node: it copies m_thisNodeName but no times, and it shares the
    /// payload reference with dataBase just as the time view does.
    /// </summary>
    public SkillNodeBaseDataEvent(SkillNodeBaseData dataBase)
    {
        this.m_name = dataBase.m_name;
        this.m_nodeTriggerType = dataBase.m_nodeTriggerType;
        this.m_nodeEventType = dataBase.m_nodeEventType;
        this.m_nextNodeName = dataBase.m_nextNodeName;
        this.m_enumNextNodeDataFrom = dataBase.m_enumNextNodeDataFrom;
        this.m_nodeEventData = dataBase.m_nodeEventData;
        this.m_thisNodeName = dataBase.m_thisNodeName;
    }
}

/// <summary>
/// 技能节点事件数据基类
/// </summary>
public class SkillNodeEventDataBase
{
    /// <summary>
    /// 节点目标
    /// </summary>
    public SkillNodeEventTarget m_eventTarget;

    /// <summary>
    /// Common base holding the event target; each derived constructor passes
    /// eventData.m_eventTarget up before copying its own fields.
    /// </summary>
    public SkillNodeEventDataBase(SkillNodeEventTarget eventTarget)
    {
        this.m_eventTarget = eventTarget;
    }
}

/// <summary>
/// 技能节点事件数据，创建特效
/// </summary>
public class SkillNodeEventDataCreateEffect : SkillNodeEventDataBase
{
    /// <summary>
    /// 特效名称
    /// </summary>
    public string m_effectName;

    /// <summary>
    /// 延迟删除特效的时长
    /// </summary>
    public float m_delayDeleteEffectTime;

    /// <summary>
    /// Reads the effect fields without checking the payload's event type; for a payload built by
    /// another overload they are null and 0.
    /// </summary>
    public SkillNodeEventDataCreateEffect(SkillNodeEventData eventData) : base(eventData.m_eventTarget)
    {
        this.m_effectName = eventData.m_effectName;
        this.m_delayDeleteEffectTime = eventData.m_delayDeleteEffectTime;
    }
}

/// <summary>
/// 技能节点事件数据，播放动画
/// </summary>
public class SkillNodeEventDataPlayAnimation : SkillNodeEventDataBase
{
    /// <summary>
    /// 动作名称
    /// </summary>
    public string m_animClipName;

    /// <summary>
    /// 时机
    /// </summary>
    public float m_timing;

    /// <summary>
    /// 下一个节点名称
    /// </summary>
    public string m_nextNodeName;

    /// <summary>
    /// The same unchecked copy for animation fields; m_nextNodeName here is the payload's own,
    /// separate from the node's m_nextNodeName.
    /// </summary>
    public SkillNodeEventDataPlayAnimation(SkillNodeEventData eventData) : base(eventData.m_eventTarget)
    {
        this.m_animClipName = eventData.m_animClipName;
        this.m_timing = eventData.m_timing;
        this.m_nextNodeName = eventData.m_nextNodeName;
    }
}

/// <summary>
/// 技能节点事件数据，创建生物
/// </summary>
public class SkillNodeEventDataCreateCreation : SkillNodeEventDataBase
{
    /// <summary>
    /// 预设名称
    /// </summary>
    public string m_prefabName;

    /// <summary>
    /// 速度
    /// </summary>
    public float m_speed;

    /// <summary>
    /// 类型
    /// </summary>
    public EnumSkillCreationTargetType m_targetType;

    /// <summary>
    /// 碰到第一个对象是否停止
    /// </summary>
    public bool m_isStopWhenCollideFirstCharacter;

    /// <summary>
    /// 生命周期（飞行距离）
    /// </summary>
    public float m_lifeDistance;

    /// <summary>
    /// 生命周期（飞行时间）
    /// </summary>
    public float m_lifeTime;

    /// <summary>
    /// Copies every creation field as it is, so both lifetime limits, m_lifeDistance and
    /// m_lifeTime, carry over.
    /// </summary>
    public SkillNodeEventDataCreateCreation(SkillNodeEventData eventData) : base(eventData.m_eventTarget)
    {
        this.m_prefabName = eventData.m_prefabName;
        this.m_speed = eventData.m_speed;
        this.m_targetType = eventData.m_targetType;
        this.m_isStopWhenCollideFirstCharacter = eventData.m_isStopWhenCollideFirstCharacter;
        this.m_lifeDistance = eventData.m_lifeDistance;
        this.m_lifeTime = eventData.m_lifeTime;
    }
}

/// <summary>
/// 技能节点事件数据，创建Buff
/// </summary>
public class SkillNodeEventDataCreateBuff : SkillNodeEventDataBase
{
    /// <summary>
    /// 创建的buffId
    /// </summary>
    public string m_buffId;

    /// <summary>
    /// Takes only m_buffId, which the CreateBuff overload sets and the other overloads leave null.
    /// </summary>
    public SkillNodeEventDataCreateBuff(SkillNodeEventData eventData) : base(eventData.m_eventTarget)
    {
        this.m_buffId = eventData.m_buffId;
    }
}
