/*
 * Shows a "+time" tip with a clock, then runs three animation stages in a chain. The show tweens
 * play first, then the hide tweens, then a fly tween toward m_toTrans with a particle effect.
 * After the fly stage the object hides itself and runs an optional callback once. SetAddTime
 * starts the chain; the three Finished methods each start the next stage or end it, and nothing in
 * this class calls them.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class UIAddTimeTips : MonoBehaviour
{
    public DaldanexLabel m_timeLabel;
    public ParticleSystem m_ps;
    public UISprite m_clock;

    private List<UITweener> m_showTweens;
    private List<UITweener> m_hideTweens;

    public TweenPosition m_flyTween;
    public Transform m_toTrans;

    private Action m_doAfterAllFinished;

    public void SetAddTime(int addTime,Action doAfterAllFinished=null)
    {
        // Child tweens are collected on every call, and the Contains checks keep each tween listed
        // only once.
        CheckUITweens();
        // A new call replaces any callback still pending from an earlier chain that has not
        // finished.
        m_doAfterAllFinished = doAfterAllFinished;

        m_flyTween.ResetToBeginning();
        foreach (var tween in m_showTweens)
        {
            tween.ResetToBeginning();
            tween.enabled = true; ;
        }

        
        // The text comes from a common label entry, is translated, then formatted with addTime, so
        // the entry needs a {0} placeholder.
        var descPara = DICT_COMMON_LABEL.Para[30];

        var desc = descPara.DESCRIPTION;
        desc = DaldanexLabelLocalization.GetTranslageText(desc);
        desc = string.Format(desc, addTime);

        m_timeLabel.Text = "+" + desc;
        // The clock is reset to unit scale and shown again, because the previous run's hide stage
        // turned it off.
        m_clock.transform.localScale = Vector3.one;
        m_clock.gameObject.SetActive(true);
        gameObject.SetActive(true);
    }

    public void OnShowTweenFinished()
    {
        foreach (var tween in m_hideTweens)
        {
            tween.ResetToBeginning();
            tween.PlayForward();
        }
    }


    public void OnHideTweenFinished()
    {
        m_ps.gameObject.SetActive(true);
        m_clock.gameObject.SetActive(false);

        // The target position is read at this moment, so the fly follows wherever m_toTrans
        // currently is.
        Vector3 newToPos = m_toTrans.position;
        newToPos = this.transform.InverseTransformPoint(newToPos);
        m_flyTween.ResetToBeginning();
        m_flyTween.to = newToPos;
        m_flyTween.PlayForward();
    }

    public void OnFlyFinished()
    {
        gameObject.SetActive(false);
        m_ps.gameObject.SetActive(false);
        // The callback runs at most once and is then cleared.
        if(m_doAfterAllFinished!=null)
        {
            m_doAfterAllFinished();
            m_doAfterAllFinished = null;
        }
    }

    /// <summary>
    /// Show-group tweens are restarted by SetAddTime and Hide-group tweens by OnShowTweenFinished;
    /// tweens in any other group are ignored.
    /// </summary>
    void CheckUITweens()
    {
        if (m_showTweens == null)
        {
            m_showTweens = new List<UITweener>();
        }

        if (m_hideTweens == null)
        {
            m_hideTweens = new List<UITweener>();
        }

        UITweener[] tempTweens = this.GetComponentsInChildren<UITweener>();
        if (tempTweens != null)
        {
            foreach (var tween in tempTweens)
            {
                if (tween.tweenGroup == (int)UITweenerGroup.Show)
                {
                    if (!m_showTweens.Contains(tween))
                    {
                        m_showTweens.Add(tween);
                    }
                }
                if (tween.tweenGroup == (int)UITweenerGroup.Hide)
                {
                    if (!m_hideTweens.Contains(tween))
                    {
                        m_hideTweens.Add(tween);
                    }
                }
            }
        }
    }
}
