/*
 * Drives a monster model's animator and particle effects for the rest, hit and die states. The
 * tile behaviour assigns the hit and die particle systems before calling Init, which moves them
 * under m_ps_blow and hides them. Each Play method then sets the animator's AnimState integer and
 * shows or stops the matching particles.
 */
using UnityEngine;

public class MonsterAnimation : TileAnimtion
{
    /// <summary>
    /// AnimState values reuse TileStatus numbers; death uses the Open status value.
    /// </summary>
    private const int m_die = (int)TileStatus.Open;
    private const int m_rest = (int)TileStatus.Rest;
    private const int m_hit = (int)TileStatus.Hit;
    
    [HideInInspector]
    public ParticleSystem m_hitParticles;
    [HideInInspector]
    public ParticleSystem m_dieParticles;

    public Transform m_ps_blow;
    public Animator m_monsterAnimator;

    [Tooltip("设置破坏障碍或攻击怪物所用的特殊工具ID，不需要用特殊工具来攻击的话可以无视")]
    public int m_needTool;

    public void Init()
    {
        if (null != m_dieParticles)
        {
            m_dieParticles.transform.parent = m_ps_blow;
            m_dieParticles.transform.localPosition = Vector3.zero;
            m_dieParticles.gameObject.SetActive(false);
        }

        if (null != m_hitParticles)
        {
            m_hitParticles.transform.parent = m_ps_blow;
            m_hitParticles.transform.localPosition = Vector3.zero;
            m_hitParticles.gameObject.SetActive(false);
        }
    }

    public override void PlayRest()
    {
        // Rest stops the hit particles so a hit effect does not keep playing while idle.
        m_monsterAnimator.SetInteger("AnimState", m_rest);

        if (null != m_hitParticles)
        {
            m_hitParticles.Stop(true);
            m_hitParticles.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Both particle systems play on death, the hit burst as well as the death effect.
    /// </summary>
    public override void PlayDie()
    {
        m_monsterAnimator.SetInteger("AnimState", m_die);

        if (null != m_hitParticles)
        {
            m_hitParticles.gameObject.SetActive(true);
            m_hitParticles.Play(true);
        }

        if (null != m_dieParticles)
        {
            m_dieParticles.gameObject.SetActive(true);
            m_dieParticles.Play(true);
        }
    }

    public override void PlayHit()
    {
        m_monsterAnimator.SetInteger("AnimState", m_hit);

        if (null != m_hitParticles)
        {
            m_hitParticles.gameObject.SetActive(true);
            m_hitParticles.Play(true);
        }
    }

    public override void ResetAnimation()
    {
        m_monsterAnimator.SetInteger("AnimState", m_rest);
        // Rebind returns the animator to its default state so a reset tile does not resume the
        // death pose.
        m_monsterAnimator.Rebind();

        if (null != m_hitParticles)
        {
            m_hitParticles.Stop(true);
            m_hitParticles.gameObject.SetActive(false);
        }

        if (null != m_dieParticles)
        {
            m_dieParticles.Stop(true);
            m_dieParticles.gameObject.SetActive(false);
        }
    }
}
