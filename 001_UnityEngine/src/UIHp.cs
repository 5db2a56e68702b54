/*
 * One heart of a life display. LoseHp plays the break tweens on both half sprites and shows the
 * broken particles. SetHp resets everything to intact. Revive resets, then plays a scale tween
 * whose finish runs, once, the callback set through SetDoAfterFinished. m_isLost records which
 * state is shown.
 */
using UnityEngine;
using System;

public class UIHp : MonoBehaviour
{
	public bool m_isLost = false;
	public TweenScale m_reviveTween;
    public UISprite m_leftHeart;
    public UISprite m_rightHeart;
    public ParticleSystem m_broken_ps;

    UITweener[] m_leftTween;
    UITweener[] m_rightTween;

	Action m_doAfterFinished;

    void Awake()
    {
        // Tweens are collected once here, so components added later are not driven.
        m_leftTween = m_leftHeart.GetComponents<UITweener>();
        m_rightTween = m_rightHeart.GetComponents<UITweener>();
    }

    public void SetHp()
    {
		m_isLost = false;

        // tweens
        if(m_leftTween != null)
        {
            foreach (var t in m_leftTween)
            {
                // Each tween is disabled before being reset so it stays at its start pose instead
                // of playing on.
                t.enabled = false;
                t.ResetToBeginning();
            }
        }

        if (m_rightTween != null)
        {
            foreach (var t in m_rightTween)
            {
                t.enabled = false;
                t.ResetToBeginning();
            }
        }

        m_broken_ps.gameObject.SetActive(false);
    }

    public void Revive()
    {
        SetHp();

		m_reviveTween.SetOnFinished(OnFinished);
		m_reviveTween.ResetToBeginning();
		m_reviveTween.PlayForward();
    }

    void OnFinished()
    {
        if (m_doAfterFinished != null)
        {
            m_doAfterFinished();
            // Cleared after running, so a later revive does nothing more unless a new callback is
            // set.
            m_doAfterFinished = null;
        }
    }

    public void LoseHp()
    {
		m_isLost = true;

        if(m_leftTween != null)
        {
            foreach (var t in m_leftTween)
            {
                t.PlayForward();
            }
        }

        if (m_rightTween != null)
        {
            foreach (var t in m_rightTween)
            {
                t.PlayForward();
            }
        }

        m_broken_ps.gameObject.SetActive(true);
		// Halts a revive scale tween that is still in progress once the heart breaks.
		m_reviveTween.enabled = false;
    }

    public void SetDoAfterFinished(Action doAfterFinished)
    {
        m_doAfterFinished = doAfterFinished;
    }

}
