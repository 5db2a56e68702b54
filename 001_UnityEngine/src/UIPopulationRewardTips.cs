/*
 * A reward tip that animates in, stays for m_showTime and animates out. Show plays the hide clip
 * backward and then the show clip forward at end of frame. When the forward play finishes, a
 * one-shot callback starts a timer that calls Hide. Hide drops any pending timer and plays the
 * hide clip forward, then OnHided hides the animation; if the animation is inactive it hides
 * straight away. Clicking the tip hides it early.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

public class UIPopulationRewardTips : TT2_MouseEventBase
{
    public DaldanexAnimation m_rewardAnim;
    public AnimationClip m_showClip;
    public AnimationClip m_hideClip;
    public float m_showTime = 5f;

    CommonTimer m_timer;

    public void Show()
    {
        m_rewardAnim.Show();
        // The callback clears itself, so it acts once per Show. It also stops any earlier timer,
        // so only one auto-hide is pending.
        m_rewardAnim.OnForwardFinished = (() =>
        {
            m_rewardAnim.OnForwardFinished = null;

            if(m_timer != null)
            {
                m_timer.Stop();
            }
            // After m_showTime seconds (5 by default) of full display, the timer calls Hide.
            m_timer = new CommonTimer(m_showTime, null, false, Hide);
        });
        StartCoroutine(PlayShowAnim());
    }

    IEnumerator PlayShowAnim()
    {
        yield return new WaitForEndOfFrame();
        m_rewardAnim.Play(DaldanexAnimation.PlayMode.Backward, m_hideClip.name);
        m_rewardAnim.Play(DaldanexAnimation.PlayMode.Forward, m_showClip.name);
    }

    public void Hide()
    {
        if(m_timer != null)
        {
            // The pending timer is marked finished and released so a later Show starts with a
            // fresh one.
            m_timer.m_finish = true;
            m_timer = null;
        }
        // The coroutine runs on this component, but the check is on the animation. When the
        // animation is inactive, the clip is skipped and it is hidden directly.
        if (m_rewardAnim.isActiveAndEnabled)
        {
            StartCoroutine(PlayHideAnim());
        }
        else
        {
            OnHided();
        }
    }

    IEnumerator PlayHideAnim()
    {
        yield return new WaitForEndOfFrame();
        // The finish callback is set here so the hide clip's completion ends in OnHided, which
        // clears it again.
        m_rewardAnim.OnForwardFinished = (() =>
        {
            OnHided();
        });
        m_rewardAnim.Play(DaldanexAnimation.PlayMode.Forward, m_hideClip.name);
    }

    void OnHided()
    {
        m_rewardAnim.OnForwardFinished = null;
        m_rewardAnim.Hide();
    }

    /// <summary>
    /// Any click on the tip ends the display before the timer.
    /// </summary>
    protected override void OnPointerClick_Inherit(PointerEventData eventData)
    {
        base.OnPointerClick_Inherit(eventData);
        Hide();
    }
}
