/*
 * Moves one spawned skill projectile through a small state machine. The constructor wires it to
 * its game object and node, registers it with GameSkillManager and sets it to Start. Each Update
 * call after that moves it, adds up its travelled time and distance, and finally ends it. The game
 * object's SkillCreationMono reports trigger hits to CollideOtherCharacter, which passes each hit
 * to the owning SkillNodeEventCreateCreation and may end the flight early. Ending takes one more
 * Update: it calls m_onEnd with m_isSuccess, unregisters the projectile and destroys its game
 * object, after which the state stays None.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 技能弹道
/// </summary>
public class SkillCreation
{
    public Skill m_skill;
    public SkillNodeEventBase m_node;

    public EnumSkillCreationTargetType m_enumSkillCreationTargetType;
    
    public int m_targetId;
    public Vector3 m_targetPosition;
    public Vector3 m_direction;
    
    public float m_speed;
    public bool m_isStopWhenCollideFirstCharacter;
    /// <summary>
    /// Defaults that InitCreation replaces with the node's values whenever a SkillCreationMono is
    /// supplied.
    /// </summary>
    public float m_maxLifeDistance = 200f;
    public float m_moveDistance;
    public float m_maxLifeTime = 2f;
    public float m_moveTime;

    public SkillCreationMono m_creationMono;
    public GameObject m_creationGo;

    public SkillCreationLifeCycle m_lifeCycle;

    /// <summary>
    /// Set only by CollideOtherCharacter: true when the hit character is m_targetId. This is the
    /// value m_onEnd receives.
    /// </summary>
    public bool m_isSuccess = false;

    public SkillCreationOnEnd m_onEnd;

    List<int> m_alreadyCollider = new List<int>();

    public SkillCreation(Skill skill, SkillNodeEventBase node, SkillCreationMono creationMono, float speed, float lifeDistance, float lifeTime, SkillCreationOnEnd onEnd, EnumSkillCreationTargetType targetType, bool isStopWhenCollideFirstCharacter, int targetId, Vector3 pos, Vector3 dir)
    {
        // Target data is stored after InitCreation has set the Start state, but the Start state
        // moves nothing, so the first Update that moves the projectile already sees the target.
        InitCreation(skill, node, creationMono, speed, lifeDistance, lifeTime, onEnd, targetType, isStopWhenCollideFirstCharacter);
        InitCreationTarget(targetId, pos, dir);
    }
    void InitCreation(Skill skill, SkillNodeEventBase node, SkillCreationMono creation, float speed, float lifeDistance, float lifeTime, SkillCreationOnEnd onEnd, EnumSkillCreationTargetType targetType, bool isStopWhenCollideFirstCharacter)
    {
        m_skill = skill;
        m_node = node;
        // Without a SkillCreationMono the method stops here: the projectile is never registered,
        // started or given its end callback.
        if (creation == null) { return; }
        m_creationMono = creation;
        m_creationMono.m_creation = this;
        m_creationGo = m_creationMono.gameObject;
        m_speed = speed;
        m_isStopWhenCollideFirstCharacter = isStopWhenCollideFirstCharacter;
        m_maxLifeDistance = lifeDistance;
        m_maxLifeTime = lifeTime;
        // += adds to any handler already on m_onEnd, so every attached handler runs when the
        // projectile ends.
        m_onEnd += onEnd;
        m_enumSkillCreationTargetType = targetType;

        GameSkillManager.Instance.Add(this);
        Start();
    }
    void InitCreationTarget(int targetId, Vector3 pos, Vector3 dir)
    {
        // Only the field matching the target type is filled; the other two keep their defaults.
        switch (m_enumSkillCreationTargetType)
        { 
            case EnumSkillCreationTargetType.Invalid:break;
            case EnumSkillCreationTargetType.Target:
                m_targetId = targetId;
                break;
            case EnumSkillCreationTargetType.Position:
                m_targetPosition = pos;
                break;
            case EnumSkillCreationTargetType.Direction:
                m_direction = dir; 
                break;
            default:
                break;
        }
    }


    public void Start()
    {
        m_lifeCycle = SkillCreationLifeCycle.Start;
    }
    public void Update(float deltaTime)
    {
        switch (m_lifeCycle)
        {
            case SkillCreationLifeCycle.None: break;
            // The first Update only switches to the moving state, so movement begins one call
            // after creation.
            case SkillCreationLifeCycle.Start: m_lifeCycle = SkillCreationLifeCycle.Update;
                break;
            case SkillCreationLifeCycle.Update: 
                switch (m_enumSkillCreationTargetType)
                { 
                    case EnumSkillCreationTargetType.Invalid: break;

                    // Chases the character's current position on every call and faces it; if the
                    // character is gone, GetTarget yields the world origin and the projectile
                    // heads there.
                    case EnumSkillCreationTargetType.Target:
                        Vector3 target = m_creationGo.transform.position;
                        Vector3 targetPosition = GetTarget();
                        Vector3 dir = targetPosition - target;
                        Quaternion lookat = Quaternion.LookRotation(dir);

                        m_moveDistance += SetPosition(targetPosition, m_speed);
                        SetRotation(lookat);
                        break;
                    // Moves toward a fixed point without changing rotation.
                    case EnumSkillCreationTargetType.Position:
                        targetPosition = m_targetPosition;
                        m_moveDistance += SetPosition(targetPosition, m_speed);
                        break;
                    // Aims at a point one step ahead along m_direction and faces that way; because
                    // that point moves with the projectile, it never arrives and flies until a
                    // limit or a hit stops it.
                    case EnumSkillCreationTargetType.Direction:
                        target = m_creationGo.transform.position;
                        targetPosition = m_creationGo.transform.position + m_direction * m_speed * deltaTime;
                        dir = targetPosition - target;
                        lookat = Quaternion.LookRotation(dir);

                        m_moveDistance += SetPosition(targetPosition, m_speed);
                        SetRotation(lookat);
                        break;
                    default:
                        break;
                }
                m_moveTime += deltaTime;

                // Whichever limit comes first ends the flight: at speed 10 and 0.02 s per frame
                // the projectile covers 0.2 units a frame, so a 2 s life ends after 100 frames,
                // having covered only 20 units of a 200 distance limit.
                if ((m_moveTime >= m_maxLifeTime || m_moveDistance >= m_maxLifeDistance) && m_lifeCycle != SkillCreationLifeCycle.End)
                {
                    m_lifeCycle = SkillCreationLifeCycle.End;
                }
                break;
            case SkillCreationLifeCycle.End:
                // Counters and the hit list are reset before the callback, and the state is set to
                // None last, so later Update calls do nothing.
                m_moveTime = 0;
                m_moveDistance = 0;
                m_alreadyCollider = new List<int>();

                if (m_onEnd != null)
                {
                    m_onEnd(m_isSuccess);
                }

                GameSkillManager.Instance.Remove(this);
                GameResourcesManager.DestroyGameObject(m_creationGo);
                m_lifeCycle = SkillCreationLifeCycle.None;
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Returns the target character's position, looked up again on each call, or Vector3.zero when
    /// m_targetId no longer resolves.
    /// </summary>
    Vector3 GetTarget()
    {
        Vector3 targetPosition = Vector3.zero;//防止目标丢失
        if (TargetHelper.GetCharacter(m_targetId) != null) {
            targetPosition = TargetHelper.GetCharacter(m_targetId).TransformManager.Position;
        }
        return targetPosition;
    }
    /// <summary>
    /// Moves straight toward targetPosition by at most speed times Unity's Time.deltaTime, never
    /// past it, and returns the distance actually moved: with 1.5 units left and a 4-unit step, it
    /// moves 1.5 and returns 1.5.
    /// </summary>
    float SetPosition(Vector3 targetPosition, float speed)
    {
        Vector3 currentPosition01 = m_creationGo.transform.position;
        m_creationGo.transform.position = Vector3.MoveTowards(m_creationGo.transform.position, targetPosition, speed * Time.deltaTime);

        float moveDistance = Vector3.Distance(currentPosition01, m_creationGo.transform.position);
        float dis = Vector3.Distance(m_creationGo.transform.position, targetPosition);
        if (dis <= 1)
        {
        }

        return moveDistance;
    }
    void SetRotation(Quaternion rotation)
    {
        m_creationGo.transform.rotation = rotation; 
    }

    public void CollideOtherCharacter(int characterId, Vector3 position, Vector3 dir)
    {
        // Acts only when the node's runtime type is exactly SkillNodeEventCreateCreation; the
        // GetType comparison does not match subclasses.
        if (m_node.GetType() == typeof(SkillNodeEventCreateCreation))
        {
            SkillNodeEventCreateCreation skillNodeEventCreateCreation = (SkillNodeEventCreateCreation)m_node;

            skillNodeEventCreateCreation.OnTrigger(characterId, position, dir); //创建技能弹道后，碰到人来回调技能节点

            // The node is told about every accepted hit before the outcome is decided. Hitting the
            // intended target ends the flight with success; another character ends it with failure
            // only when the projectile stops at the first hit, otherwise it keeps flying. The end
            // itself happens on the next Update.
            if (characterId == m_targetId)
            {
                m_isSuccess = true;
                m_lifeCycle = SkillCreationLifeCycle.End;
            }
            else if (m_isStopWhenCollideFirstCharacter)
            {
                m_isSuccess = false;
                m_lifeCycle = SkillCreationLifeCycle.End;
            }
            else 
            {
            }
        }
    }

    
}
