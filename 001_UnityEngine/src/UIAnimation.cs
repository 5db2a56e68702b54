/*
 * Adds show and hide animation to a UIBase panel through one legacy Animation component.
 * m_showState records the last direction played, so a second hide in a row does nothing, and a
 * second show is skipped unless a subclass makes ShowReplayAnim true. Hiding either plays a
 * separate hide clip or plays the current clip backwards.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UIAnimation : UIBase {

    public Animation m_anim;
    public AnimationClip m_showAnim;

    public bool m_useHideAnim;//是否使用单独的隐藏动画
    public AnimationClip m_hideAnim;
    public EUIAnimationState m_showState;
    public int m_playShowAnimSpeed = 1;
    public virtual bool ShowReplayAnim { get { return false; } }


    protected override void OnShowed(IEvent evt)
    {
        if (!ShowReplayAnim)
        {
            if (m_showState != EUIAnimationState.Show)
            {
                PlayShowAnim();
            }
        }
        else
        {
            PlayShowAnim();
        }
    }

    void PlayShowAnim()
    {
        m_showState = EUIAnimationState.Show;
        m_anim.clip = m_anim.GetClip(m_showAnim.name);
        // The show clip's speed is set to this multiplier; the reverse hide below uses its
        // negative.
        m_anim[m_anim.clip.name].speed = m_playShowAnimSpeed;
        m_anim.Play();
    }

    protected override void OnHided(IEvent evt)
    {
        if (m_showState != EUIAnimationState.Hide)
        {
            m_showState = EUIAnimationState.Hide;
            if (m_useHideAnim)
            {
                m_anim.clip = m_anim.GetClip(m_hideAnim.name);
            }
            else
            {
                // With no separate hide clip, whatever clip is current (normally the show clip set
                // by PlayShowAnim) is played backwards by making its speed negative.
                m_anim[m_anim.clip.name].speed = -m_playShowAnimSpeed;
            }
            m_anim.Play();
        }
    }
}
