/*
 * Exposes a character's Unity transform by owner id and keeps the position where it ended.
 * Position and LoaclPosition read and write the cached mono's transform directly.
 */
using UnityEngine;

/// <summary>
/// 角色变换管理器
/// </summary>
public class CharacterTransformManager
{
    private int m_ownerId;
    public Character m_owner;
    /// <summary>
    /// This is cached at construction; a later change to the owner's m_characterMono is not seen
    /// here.
    /// </summary>
    public CharacterMono m_mono;
    public Vector3 m_deathPosition;

    #region 对外接口

    public Transform Transform
    {
        get
        {
            return m_mono.transform;
        }
    }

    public Vector3 Position
    {
        get
        {
            return m_mono.transform.position;
        }
        set
        {
            m_mono.transform.position = value;
        }
    }

    /// <summary>
    /// This is relative to the transform's parent, while Position is in world space.
    /// </summary>
    public Vector3 LoaclPosition
    {
        get
        {
            return m_mono.transform.localPosition;
        }
        set
        {
            m_mono.transform.localPosition = value;
        }
    }

    /// <summary>
    /// 朝向量
    /// </summary>
    public Vector3 TransformForward
    {
        get
        {
            return m_mono.TransformForward;
        }
    }

    #endregion

    public CharacterTransformManager(int ownerId)
    {
        m_ownerId = ownerId;
        m_owner = TargetHelper.GetCharacter(ownerId);
        m_mono = m_owner.m_characterMono;
    }

    /// <summary>
    /// FSMStateCharacterOver stores the position here before destroying the GameObject, so the
    /// value stays readable afterwards.
    /// </summary>
    public void SetDeathPosition(Vector3 deathPosition)
    {
        m_deathPosition = deathPosition;
    }
}
