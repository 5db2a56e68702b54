/*
 * Plays a character's named animation clips on its legacy Animation component and switches to idle
 * once the current clip runs past its end. Clip names come from the animation params; any clips
 * the component lacks are loaded from resources and added at construction. Each Play method adds
 * an optional callback to a shared queue and then starts its clip. AnimCallBack runs everything
 * queued so far once and then clears the queue.
 */
using System.Collections.Generic;
using UnityEngine;

public class CharacterAnimationManager
{
    public Character m_owner;
    public CharacterAnimationParams m_animParams;

    private string m_curAnimName { get { return m_anim.clip.name; } }

    public Animation m_anim;
    private System.Action m_animCallback;
    private List<AnimationClip> m_animClips = new List<AnimationClip>();

    public CharacterAnimationManager(int ownerId, CharacterAnimationParams animParams)
    {
        m_owner = TargetHelper.GetCharacter(ownerId);
        m_anim = m_owner.m_characterMono.GetComponent<Animation>();
        m_animParams = animParams;

        InitAnimClip();
    }
    public void Update()
    {
        // A normalizedTime above 1 means the current clip has played past its length.
        if (m_anim[m_anim.clip.name].normalizedTime > 1f)
        {
            PlayIdle();
        }
    }

    #region InitAnimClip
    private void InitAnimClip()
    {
        if (m_animParams != null)
        {
            InitAnimClip(m_animParams.m_idle);
            InitAnimClip(m_animParams.m_run);
            InitAnimClip(m_animParams.m_attack);
            InitAnimClip(m_animParams.m_skill);
            InitAnimClip(m_animParams.m_beDamage);
            InitAnimClip(m_animParams.m_death);
        }
    }
    private void InitAnimClip(string animName)
    {
        // Clips already on the component are kept. Only missing names are loaded, trying the
        // second folder when the first has no such clip, and each is added under the requested
        // name.
        AnimationClip animClip = m_anim.GetClip(animName);
        if (animClip == null)
        {
            animClip = ResLoader.Load<AnimationClip>("Skills/Model/meshes/pets/birds/p_ba_001/" + animName);

            if (animClip == null)
            {
                animClip = ResLoader.Load<AnimationClip>("Skills/Model/meshes/pets/pigs/p_da_001/" + animName);
            }

            m_anim.AddClip(animClip, animName);
        }
    }
    #endregion

    public void PlayAnimation(string name, float animSpeed = 0f)
    {
        if (m_anim.clip.name.Equals(name))
        {
            // When the requested clip is already current, a looping clip is left running and a
            // non-looping one is rewound to its start without calling Play again.
            if (m_anim[name].wrapMode == WrapMode.Loop)
            {
                return;
            }
            m_anim[name].time = 0f;
        }
        else
        {
            AnimationState animationState = m_anim[name];
            // A speed of 0 means keep the clip's existing speed, so callers cannot set a speed of
            // zero through this method.
            if (animSpeed == 0)
            {

            }
            else
            {
                animationState.speed = animSpeed;
            }

            AnimationClip animClip = m_anim.GetClip(name);
            m_anim.clip = animClip;
            m_anim.Play(name);

        }
    }

    public bool IsPlayingOver()
    {
        // Reads the clip set by PlayAnimation, so a clip must already be current on the component.
        return m_anim[m_curAnimName].normalizedTime > 1f;
    }

    private void AddCallback(System.Action ac)
    {
        // Callbacks accumulate across Play calls until AnimCallBack runs; adding null leaves the
        // queue unchanged.
        m_animCallback += ac;
    }
    public void AnimCallBack()
    {
        if (m_animCallback != null)
        {
            m_animCallback();
            // Cleared after running, so each queued callback fires at most once.
            m_animCallback = null;
        }
    }

    #region Play
    public void PlayIdle(System.Action ac = null, float animSpeed = 0f)
    {
        PlayAnim(m_animParams.m_idle, ac, animSpeed);
    }

    public void PlayRun(System.Action ac = null, float animSpeed = 0f)
    {
        PlayAnim(m_animParams.m_run, ac, animSpeed);
    }

    public void PlayAttack(System.Action ac = null, float animSpeed = 0f)
    {
        PlayAnim(m_animParams.m_attack, ac, animSpeed);
    }

    public void PlaySkill(System.Action ac = null, float animSpeed = 0f)
    {
        PlayAnim(m_animParams.m_skill, ac, animSpeed);
    }

    public void PlayBeDamage(System.Action ac = null, float animSpeed = 0f)
    {
        PlayAnim(m_animParams.m_beDamage, ac, animSpeed);
    }

    public void PlayDeath(System.Action ac = null, float animSpeed = 0f)
    {
        PlayAnim(m_animParams.m_death, ac, animSpeed);
    }

    private void PlayAnim(string clipName, System.Action ac, float animSpeed)
    {
        AddCallback(ac);
        PlayAnimation(clipName, animSpeed);
    }
    #endregion
}
