/*
 * Unity component on a character's model that links the model back to its Character. SetInfo must
 * run before OwnerTag or AnimCallBack is used, because both dereference m_owner. The position
 * properties read and write this object's transform directly.
 */
using UnityEngine;

public class CharacterMono : MonoBehaviour
{
    public Character m_owner;
    public CharacterBoneInfo m_boneInfo;

    public string OwnerTag
    {
        get
        {
            return m_owner.m_tag;
        }
    }

    public Vector3 m_position
    {
        get
        {
            return transform.position;
        }
        set
        {
            transform.position = value;
        }
    }

    public Vector3 m_localPosition
    {
        get
        {
            return transform.localPosition;
        }
        set
        {
            transform.localPosition = value;
        }
    }

    public Vector3 TransformForward
    {
        get
        {
            return transform.forward;
        }
    }

    void Start()
    {

    }

    /// <summary>
    /// 设置信息
    /// </summary>
    /// <param name="character"></param>
    public void SetInfo(Character character)
    {
        m_owner = character;
        // Bone info is built from this object's own transform, so each call replaces the previous
        // bone info.
        m_boneInfo = new CharacterBoneInfo(gameObject.transform);
    }

    /// <summary>
    /// 动画回调
    /// </summary>
    public void AnimCallBack()
    {
        // Target of the "AnimCallBack" animation events that SkillAnimationFrameEditor adds; it
        // passes the event on to the owner's animation manager.
        m_owner.AnimationManager.AnimCallBack();
    }
}
