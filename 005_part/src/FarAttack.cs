/*
 * Flies a projectile from a start point toward a target and reports the hit through a callback.
 * The constructor spawns the projectile object, caches the target's transforms and adds itself to
 * the global skill manager. Each Update moves and turns the projectile toward the target's current
 * position, or toward its death position once the target has died. Within 10 units of that point
 * the projectile stops and invokes the callback with the target id and its own position. It then
 * removes itself from the skill manager and destroys its object.
 */
using System;
using UnityEngine;

public class FarAttack
{
    #region DataMember
    /// <summary>
    /// 远程攻击根节点
    /// </summary>
    private int m_ownerId;
    /// <summary>
    /// Despite its name, this holds the projectile's transform, assigned once the projectile object
    /// exists.
    /// </summary>
    private Transform m_ownerTf;
    /// <summary>
    /// 远程攻击目标节点
    /// </summary>
    private int m_targetId;
    private Transform m_targetTf;
    private CharacterTransformManager m_targetTransformManager;
    private GameObject m_bullet;
    private FarAttackDamage AttackEnd;

    /// <summary>
    /// 攻击起始位置
    /// </summary>
    private Vector3 m_startPosition;

    /// <summary>
    /// 飞行速度
    /// </summary>
    private float m_speed;

    /// <summary>
    /// 是否正在飞行
    /// </summary>
    private bool m_isFlying;
    #endregion

    #region GeneralFunction
    public FarAttack(int ownerId, Transform startTf, int targetId, Action<int, Vector3> damage)
    {
        m_ownerId = ownerId;
        m_targetId = targetId;

        Character owner = TargetHelper.GetCharacter(ownerId);
        Character target = TargetHelper.GetCharacter(targetId);

        if (target != null)
        {
            m_targetTransformManager = target.TransformManager;
            if (target.m_characterMono != null)
            {
                if (target.m_characterMono.transform != null)
                {
                    m_targetTf = target.m_characterMono.transform;
                }
            }
        }

        m_startPosition = startTf.position;
        // Units per second, scaled by frame time in UpdatePosition: at 0.02 seconds per frame the
        // projectile moves 4 units.
        m_speed = 200f;
        AttackEnd += (id, pos) => damage(id, pos);

        string fileName = owner.DataManager.DataBase.m_farAttackEffectResName;
        m_bullet = GameResourcesManager.CreateGameObject(fileName, 0f, m_startPosition);
        m_ownerTf = m_bullet.transform;

        m_isFlying = true;

        Singleton<GameSkillManager>.Instance.Add(this);
    }

    public void Update()
    {
        if (m_isFlying)
        {
            float distance = 0f;
            UpdatePosition(out distance);
        }
    }
    #endregion
    private void UpdatePosition(out float distance)
    {
        Character target = TargetHelper.GetCharacter(m_targetId);
        // 目标位置
        Vector3 targetPosition = Vector3.zero;
        // 目标是否死亡
        if (target != null)
        {
            if (!target.IsDeath)
            {
                // A living target is tracked through its transform, so the projectile follows it
                // as it moves.
                targetPosition = m_targetTf.position;
            }
            else
            {
                targetPosition = m_targetTransformManager.m_deathPosition;
            }
        }
        else
        {
            // A target gone before the shot was made left no death position: the shot lands where it is.
            targetPosition = m_targetTransformManager != null ? m_targetTransformManager.m_deathPosition : m_ownerTf.position;
        }

        // 根据目标位置更新投射物位置
        distance = UpdatePosition(targetPosition);
        // 根据目标位置更新投射物旋转
        UpdateRotation(targetPosition);

        // 弹道与目标碰撞或到达目标位置后.伤害目标.销毁投射物
        if (Vector3.Distance(m_bullet.transform.position, targetPosition) <= 10f)
        {
            // Damage sets m_isFlying to false and removes this projectile from the skill manager,
            // so the hit is reported only once.
            Damage(m_targetId, m_bullet.transform.position);
        }


    }
    private float UpdatePosition(Vector3 position)
    {
        Vector3 direction = position - m_ownerTf.position;
        direction = direction.normalized;
        // The step length is speed times frame time, whatever distance remains; arrival is decided
        // only by the 10-unit check in the caller.
        Vector3 delta = direction * m_speed * Time.deltaTime;
        float distance = Vector3.Distance(delta, m_ownerTf.position);
        m_ownerTf.position += delta;
        return distance;
    }
    private void UpdateRotation(Vector3 position)
    {
        Vector3 lookDir = position - m_ownerTf.position;
        lookDir = lookDir.normalized;
        m_ownerTf.rotation = Quaternion.LookRotation(lookDir);
    }
    private void Damage(int targetId, Vector3 targetPos)
    {
        m_isFlying = false;
        if (AttackEnd != null)
        {
            // The callback receives the projectile's landing position, which the attack manager
            // uses to place its hit effect.
            AttackEnd(targetId, targetPos);
        }
        Singleton<GameSkillManager>.Instance.Remove(this);
        GameResourcesManager.DestroyGameObject(m_bullet);
    }
}
