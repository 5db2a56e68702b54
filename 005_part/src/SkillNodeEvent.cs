/*
 * Turns a node's event data into a runnable event object and defines what each event kind does
 * when its node fires. SkillNodeEventFactory pairs each SkillEventType with its data wrapper and
 * its event class. Every event needs PrepareEvent before StartEvent, because PrepareEvent stores
 * the caster id, the skill and the owning node. The effect event only spawns an effect. The buff
 * event applies a buff and ends its node at once, the animation event ends its node after a delay,
 * and the projectile event ends it on every hit and again on a successful finish.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 技能事件节点工厂
/// </summary>
public class SkillNodeEventFactory
{
    /// <summary>
    /// Returns null for Invilid and any unlisted type; otherwise the shared SkillNodeEventData is
    /// wrapped in the type-specific data class that the event's constructor reads.
    /// </summary>
    public static SkillNodeEventBase CreateSkillEvent(SkillEventType skillEventType, SkillNodeEventData eventDataBase)
    {
        SkillNodeEventBase skillEvent = null;
        switch (skillEventType)
        {
            case SkillEventType.Invilid: break;
            case SkillEventType.CreateEffect:
                SkillNodeEventDataCreateEffect skillNodeEventDataCreateEffect = new SkillNodeEventDataCreateEffect(eventDataBase);
                skillEvent = new SkillNodeEventCreateEffect(skillNodeEventDataCreateEffect);
                break;
            case SkillEventType.PlayAnimation:
                SkillNodeEventDataPlayAnimation skillNodeEventDataPlayAnimation = new SkillNodeEventDataPlayAnimation(eventDataBase);
                skillEvent = new SkillNodeEventPlayAnimation(skillNodeEventDataPlayAnimation);
                break;
            case SkillEventType.CreateCreation:
                SkillNodeEventDataCreateCreation skillEventDataCreateCreation = new SkillNodeEventDataCreateCreation(eventDataBase);
                skillEvent = new SkillNodeEventCreateCreation(skillEventDataCreateCreation);
                break;
            case SkillEventType.CreateBuff:
                SkillNodeEventDataCreateBuff skillEventDataCreateBuff = new SkillNodeEventDataCreateBuff(eventDataBase);
                skillEvent = new SkillNodeEventCreateBuff(skillEventDataCreateBuff);
                break;
            default:
                break;
        }
        return skillEvent;
    }
}

public abstract class SkillNodeEventBase
{
    /// <summary>
    /// Set by PrepareEvent; used as the caster for Launcher-targeted events and as the source of
    /// buffs.
    /// </summary>
    protected int m_ownerId;

    protected Skill m_skill;
    protected SkillNodeBase m_node;
    

    /// <summary>
    /// Chooses which character an event acts on: the caster for Launcher, the StartEvent target for
    /// Target, and nobody for Invalid.
    /// </summary>
    public SkillNodeEventTarget m_nodeEventCharacter;
    public SkillNodeEventBase(SkillNodeEventDataBase eventData)
    {
        m_nodeEventCharacter = eventData.m_eventTarget;
    }
    
    public virtual void PrepareEvent(int createrId, Skill skill, SkillNodeBase node)
    {
        this.m_ownerId = createrId;
        this.m_skill = skill;
        this.m_node = node;
    }
    public virtual void StartEvent(int targetId, Vector3 pos, Vector3 dir)
    {
        
    }
}

/// <summary>
/// 技能特效
/// </summary>
public class SkillNodeEventCreateEffect : SkillNodeEventBase
{
    string m_effectName;
    List<GameObject> m_effectList = new List<GameObject>();
    float m_delayDeleteEffectTime;
    public SkillNodeEventCreateEffect(SkillNodeEventDataCreateEffect eventData)
        : base(eventData)
    {
        m_effectName = eventData.m_effectName;
        m_delayDeleteEffectTime = eventData.m_delayDeleteEffectTime;
    }

    public override void PrepareEvent(int createrId, Skill skill, SkillNodeBase node)
    {
        base.PrepareEvent(createrId, skill, node);
        // Registers the effect name with GameResourcesManager under Skills/Model/Effects/ at
        // preparation time; StartEvent later creates the effect by name alone.
        GameResourcesManager.AddPath("Skills/Model/Effects/", m_effectName);
    }

    public override void StartEvent(int targetId, Vector3 pos, Vector3 dir)
    {
        base.StartEvent(targetId, pos, dir);
        Character character = null;
        switch (this.m_nodeEventCharacter)
        {
            case SkillNodeEventTarget.Invalid: break;
            case SkillNodeEventTarget.Launcher:
                character = TargetHelper.GetCharacter(m_ownerId);
                break;
            case SkillNodeEventTarget.Target:
                character = TargetHelper.GetCharacter(targetId);
                break;
            default:
                break;
        }
        // Spawns at the chosen character's current position, passing m_delayDeleteEffectTime
        // along; nothing is created when that character cannot be found, and this event never
        // calls EndNode.
        if (character != null)
        {
            Vector3 pos01 = character.TransformManager.Position;
            GameObject effectGo = GameResourcesManager.CreateGameObject(m_effectName, m_delayDeleteEffectTime, pos01);
        }
    }
}

/// <summary>
/// 技能动画
/// </summary>
public class SkillNodeEventPlayAnimation : SkillNodeEventBase
{
    string m_animClipName;
    string m_nextNodeName;
    float m_timing;

    public SkillNodeEventPlayAnimation(SkillNodeEventDataPlayAnimation eventData)
        : base(eventData)
    {
        m_animClipName = eventData.m_animClipName;
        m_nextNodeName = eventData.m_nextNodeName;
        m_timing = eventData.m_timing;
    }

    public override void StartEvent(int targetId, Vector3 pos, Vector3 dir)
    {
        base.StartEvent(targetId, pos, dir);
        Character character = null;
        switch (this.m_nodeEventCharacter)
        {
            case SkillNodeEventTarget.Invalid: break;
            case SkillNodeEventTarget.Launcher:
                character = TargetHelper.GetCharacter(m_ownerId);
                break;
            case SkillNodeEventTarget.Target:
                character = TargetHelper.GetCharacter(targetId);
                break;
            default:
                break;
        }
        if (character != null)
        {
            // Plays the clip on the chosen character if it was found; the timer below is set up
            // even when no character was found.
            character.AnimationManager.PlayAnimation(m_animClipName, 0);
        }
        // Only a positive timing schedules OnAnimEvent; with 0 or less this event never ends its
        // node. A timing of 0.2 ends the node 0.2 s after the clip starts. Each call creates its
        // own timer, which is not kept here.
        if (m_timing > 0)
        {
            SkillTimer timer = new SkillTimer();
            List<TimingCallbackMap> Timingcallbacklist = new List<TimingCallbackMap>();
            TimingCallbackMap callbackMap = new TimingCallbackMap(m_timing, OnAnimEvent);
            Timingcallbacklist.Add(callbackMap);
            timer.AddTiming(Timingcallbacklist.ToArray());
            timer.StartTimer(false);
        }
    }

    /// <summary>
    /// Ends the owning node with the target, position and direction the skill was started with, not
    /// with the values given to StartEvent.
    /// </summary>
    private void OnAnimEvent()
    {
        int targetId = m_skill.InitialTargetId;
        Vector3 pos = m_skill.InitialPosition;
        Vector3 dir = m_skill.InitialDirection;
        this.m_node.EndNode(targetId, pos, dir);
    }
}
/// <summary>
/// 技能实体
/// </summary>
public class SkillNodeEventCreateCreation : SkillNodeEventBase
{
    string m_prefabName;
    float m_speed;
    int m_targetId;
    Vector3 m_pos;
    Vector3 m_dir;

    EnumSkillCreationTargetType m_targetType;
    bool m_isStopWhenCollideFirstCharacter;

    float m_lifeDistance;
    float m_lifeTime;

    public SkillNodeEventCreateCreation(SkillNodeEventDataCreateCreation eventData)
        : base(eventData)
    {
        m_prefabName = eventData.m_prefabName;
        m_speed = eventData.m_speed;
        m_targetType = eventData.m_targetType;

        m_isStopWhenCollideFirstCharacter = eventData.m_isStopWhenCollideFirstCharacter;
        m_lifeDistance = eventData.m_lifeDistance;
        m_lifeTime = eventData.m_lifeTime;
    }

    public override void PrepareEvent(int createrId, Skill skill, SkillNodeBase node)
    {
        base.PrepareEvent(createrId, skill, node);
        GameResourcesManager.AddPath("Skills/Model/Effects/", m_prefabName);
    }

    public override void StartEvent(int targetId, Vector3 pos, Vector3 dir)
    {
        base.StartEvent(targetId, pos, dir);
        // The target is stored before CreateSkillEffectGo because its Target case reads
        // m_targetId.
        m_targetId = targetId;
        m_pos = pos;
        m_dir = dir;
        SkillCreationMono skillCreationMono = CreateSkillEffectGo();
        // When no spawn character is found, the mono is null and SkillCreation sets nothing up, so
        // no projectile flies and OnEnd is never called.
        SkillCreation skillEffectChild = new SkillCreation(this.m_skill, this, skillCreationMono, this.m_speed, this.m_lifeDistance, this.m_lifeTime, OnEnd, m_targetType, m_isStopWhenCollideFirstCharacter, targetId, pos, dir);
    }
    SkillCreationMono CreateSkillEffectGo()
    {
        Character character = null;
        switch (m_nodeEventCharacter)
        {
            case SkillNodeEventTarget.Invalid: break;
            case SkillNodeEventTarget.Launcher:
                character = TargetHelper.GetCharacter(m_ownerId);
                break;
            case SkillNodeEventTarget.Target:
                character = TargetHelper.GetCharacter(m_targetId);
                break;
            default:
                break;
        }
        if (character == null) { return null; }
        // The prefab is spawned at the chosen character's position with m_lifeTime passed along,
        // then given a SkillCreationMono and a trigger collider.
        GameObject go = GameResourcesManager.CreateGameObject(m_prefabName, m_lifeTime, character.TransformManager.Position);
        SkillCreationMono skillCreationMono = go.AddComponent<SkillCreationMono>();
        skillCreationMono.InitSkillCreation();
        return skillCreationMono;
    }

    /// <summary>
    /// Called by SkillCreation on each accepted hit; ends the node with the hit character's id and
    /// the projectile's position and forward direction.
    /// </summary>
    public void OnTrigger(int characterId, Vector3 pos, Vector3 dir)
    {
        this.m_node.EndNode(characterId, pos, dir);
    }
    public void OnEnd(bool isSuccess)
    {
        // Only a successful flight ends the node here, using the skill's start values. Hitting the
        // intended target therefore ends the node twice: first from OnTrigger with the hit data,
        // then from this method on the projectile's next update.
        if (isSuccess)
        {
            int targetId = m_skill.InitialTargetId;
            Vector3 pos = m_skill.InitialPosition;
            Vector3 dir = m_skill.InitialDirection;
            m_node.EndNode(targetId, pos, dir);
        }
    }
}

/// <summary>
/// 技能buff事件
/// </summary>
public class SkillNodeEventCreateBuff : SkillNodeEventBase
{
    string m_buffId;
    public SkillNodeEventCreateBuff(SkillNodeEventDataCreateBuff eventData)
        : base(eventData)
    {
        this.m_buffId = eventData.m_buffId;
    }
    public override void PrepareEvent(int createrId, Skill skill, SkillNodeBase node)
    {
        base.PrepareEvent(createrId, skill, node);
    }
    public override void StartEvent(int targetId, Vector3 pos, Vector3 dir)
    {
        base.StartEvent(targetId, pos, dir);
        // The buff goes from the caster to the single target id, and the node is ended right away
        // with the same values.
        BuffFactory.CreateBuff(m_buffId, m_ownerId, new int[] { targetId });
        m_node.EndNode(targetId, pos, dir);
    }
}
