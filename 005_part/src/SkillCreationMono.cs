/*
 * Unity component on a projectile's game object that makes it a trigger and reports hits on
 * characters to its SkillCreation.
 */
using UnityEngine;

/// <summary>
/// 技能弹道MonoBehaviour部分
/// </summary>
public class SkillCreationMono : MonoBehaviour
{
    public SkillCreation m_creation;
    public Character m_colliderTarget;

    void Start()
    {

    }
    /// <summary>
    /// Ignores colliders without a CharacterMono and characters whose tag is not in the skill's tag
    /// list; m_creation must already have been set by SkillCreation.
    /// </summary>
    void OnTriggerEnter(Collider collider)
    {
        GameObject go = collider.gameObject;
        if (go != null)
        {
            CharacterMono characterMono = go.GetComponent<CharacterMono>();

            if (characterMono != null)
            {
                if (!TargetHelper.CheckTagExist(m_creation.m_skill.tagList, characterMono.OwnerTag))
                {
                    return;
                }
                m_creation.CollideOtherCharacter(characterMono.m_owner.CharacterGameId, this.transform.position, this.transform.forward);
            }
        }
    }
    public void InitSkillCreation()
    {
        // An existing CapsuleCollider keeps its size; only a newly added one gets radius 10, and
        // either way it becomes a trigger.
        CapsuleCollider capsuleCollider = this.GetComponent<CapsuleCollider>();
        if (capsuleCollider == null)
        {
            capsuleCollider = this.gameObject.AddComponent<CapsuleCollider>();
            capsuleCollider.radius = 10;
        }
        capsuleCollider.isTrigger = true;
    }
}
