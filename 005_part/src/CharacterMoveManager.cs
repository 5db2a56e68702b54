/*
 * Moves a character over Unity's NavMesh. SetDestination and StopMove only store a target and a
 * move state, and Update, called each frame, acts on that state. The character is either a
 * NavMeshAgent that walks or a carving NavMeshObstacle that others path around, and the switch
 * between them takes two updates. Starting to move turns the obstacle off first and enables the
 * agent next. Stopping disables the agent first and turns the obstacle on next. Both components
 * start disabled, so the character neither steers nor blocks until a request arrives.
 */
using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// 角色移动相关的
/// </summary>
public class CharacterMoveManager
{
    private Character m_owner;
    private CharacterMono m_mono;

    /// <summary>
    /// The current step of the move cycle; SetDestination and StopMove write it, and Update
    /// advances it.
    /// </summary>
    private EnumMoveState m_enumMoveState;

    private NavMeshAgent m_navMeshAgent;
    private NavMeshObstacle m_navMeshObstacle;
    private Vector3 m_targetPosition;

    #region 对外接口

    /// <summary>
    /// 位置
    /// </summary>
    private Vector3 Position
    {
        get
        {
            // Reads the mono's m_position field, not transform.position as
            // CharacterTransformManager.Position does.
            return m_mono.m_position;
        }
    }

    /// <summary>
    /// 朝向量
    /// </summary>
    private Vector3 TransformForward
    {
        get
        {
            return m_mono.TransformForward;
        }
    }

    /// <summary>
    /// 速度
    /// </summary>
    private float Speed
    {
        get
        {
            // Read through the owner's data each time the property is used; the constructor is its
            // only reader here.
            return m_owner.DataManager.DataBase.SpeedBase;
        }
    }

    #endregion

    public CharacterMoveManager(Character owner)
    {
        m_owner = owner;
        m_mono = m_owner.m_characterMono;

        // Existing components on the GameObject are reused and configured; missing ones are added.
        m_navMeshAgent = m_owner.m_characterMono.GetComponent<NavMeshAgent>();
        if (m_navMeshAgent == null)
        {
            m_navMeshAgent = m_owner.m_characterMono.gameObject.AddComponent<NavMeshAgent>();
        }
        // Speed is copied once here, so later changes to SpeedBase do not reach the agent.
        m_navMeshAgent.speed = Speed;
        // An angular speed and acceleration of 1000 make the agent turn and reach full speed
        // almost at once.
        m_navMeshAgent.angularSpeed = 1000f;
        m_navMeshAgent.enabled = false;
        m_navMeshAgent.acceleration = 1000f;


        m_navMeshObstacle = m_owner.m_characterMono.GetComponent<NavMeshObstacle>();
        if (m_navMeshObstacle == null)
        {
            m_navMeshObstacle = m_owner.m_characterMono.gameObject.AddComponent<NavMeshObstacle>();
        }
        m_navMeshObstacle.shape = UnityEngine.AI.NavMeshObstacleShape.Capsule;
        m_navMeshObstacle.center = new Vector3(0f, 4.24f, -2.6f);
        m_navMeshObstacle.radius = 5.6f;
        // Carving cuts the obstacle's capsule out of the NavMesh, so other agents path around the
        // stopped character.
        m_navMeshObstacle.carving = true;
        m_navMeshObstacle.enabled = false;
    }

    public void Update(float deltaTime)
    {
        if (m_owner == null) return;

        switch (m_enumMoveState)
        {
        case EnumMoveState.None:
            break;
        case EnumMoveState.MovingPrepare:
                // The obstacle goes off one update before the agent is enabled, so the agent never
                // starts on a NavMesh still carved by its own obstacle.
                m_navMeshObstacle.enabled = false;

                m_enumMoveState = EnumMoveState.Moving;
            break;
        case EnumMoveState.Moving:
            {
                m_navMeshAgent.enabled = true;

                // This is re-issued every update while Moving, so a new m_targetPosition from
                // SetDestination takes effect on the next update.
                m_navMeshAgent.SetDestination(m_targetPosition);
                m_navMeshAgent.isStopped = false;
            }
            break;
        case EnumMoveState.StopPrepare:
                // This is skipped when the agent was never enabled, for example when StopMove
                // comes before any move.
                if (m_navMeshAgent.enabled)
                {
                    // Pointing the destination at the current position drops the remaining path
                    // before the agent is disabled.
                    m_navMeshAgent.SetDestination(this.Position);
                    m_navMeshAgent.isStopped = true;

                    m_navMeshAgent.enabled = false;
                }

                m_enumMoveState = EnumMoveState.Stop;
            break;
        case EnumMoveState.Stop:
            {
                // This repeats every update in Stop; enabling an already enabled component changes
                // nothing.
                m_navMeshObstacle.enabled = true;
            }
            break;
        default:
            break;
        }
    }

    /// <summary>
    /// 设置目标地点
    /// </summary>
    /// <param name="targetPosition"></param>
    public void SetDestination(Vector3 targetPosition)
    {
        m_targetPosition = targetPosition;
        // An enabled obstacle means the character is in Stop, so it must pass through
        // MovingPrepare. Otherwise, for example while already Moving, it goes straight to Moving.
        if (m_navMeshObstacle.enabled)
        {
            this.m_enumMoveState = EnumMoveState.MovingPrepare;
        }
        else
        {
            this.m_enumMoveState = EnumMoveState.Moving;
        }
    }

    /// <summary>
    /// 设置角色的朝向
    /// </summary>
    public void SetRotation(Quaternion rotation)
    {
        m_mono.transform.rotation = rotation;
    }

    /// <summary>
    /// 朝向一个目标
    /// </summary>
    public void LookAt(Vector3 pos)
    {
        m_mono.transform.LookAt(pos);
    }

    /// <summary>
    /// 停止移动
    /// </summary>
    public void StopMove()
    {
        // Only the request is recorded; the agent keeps moving until the next Update runs
        // StopPrepare.
        m_enumMoveState = EnumMoveState.StopPrepare;
    }
}
