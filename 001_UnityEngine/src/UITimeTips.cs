/*
 * Shows a time tip built from a localized template and fades it in and out with two alpha tweens.
 * When the tip finishes, it hides itself and runs a one-shot callback.
 */
using UnityEngine;

public class UITimeTips : MonoBehaviour
{
    public DaldanexLabel m_timeTips;
    public TweenAlpha m_showTween;
    public TweenAlpha m_hideTween;

    private string m_timeTipsStr = string.Empty;
    private EventDelegate.Callback m_callBack;
    private bool m_isPlaying;
    public void ShowTimeTips(float time, EventDelegate.Callback callBack = null)
    {
        m_timeTipsStr = DICT_COMMON_LABEL.Para[30].DESCRIPTION;
        m_timeTipsStr = DaldanexLabelLocalization.GetTranslageText(m_timeTipsStr);
        // The time is formatted to one decimal place, so 2.46 becomes "2.5".
        m_timeTips.Text = string.Format(m_timeTipsStr, time.ToString("F1"));
        // A new call replaces any callback still pending from an earlier tip.
        m_callBack = callBack;
        // same timetips no need to play twice
        if (!m_isPlaying)
        {
            // While a tip is already playing, only the text and callback change; the show tween is
            // not restarted.
            PlayShowTweens();
        }
    }
    public void StopShowTimeTips()
    {
        Debugger.LogDebug("[devA] StopShowTimeTips()");
        m_showTween.enabled = false;
        m_hideTween.ResetToBeginning();
        m_hideTween.PlayForward();
        // Because m_isPlaying is cleared here, a ShowTimeTips call during the fade-out restarts
        // the show tween.
        m_isPlaying = false;
    }
    // 时间动画播放完毕  
    public void OnTimeTipsFinished()
    {
        Debugger.LogDebug("[devA] OnTimeTipsFinished()");
        gameObject.SetActive(false);
        m_showTween.enabled = false;
        m_hideTween.enabled = false;
        m_isPlaying = false;
        // The callback runs once and is then dropped.
        if (m_callBack != null)
        {
            m_callBack.Invoke();
            m_callBack = null;
        }
    }
    private void PlayShowTweens()
    {
        m_isPlaying = true;
        gameObject.SetActive(true);
        m_showTween.ResetToBeginning();
        m_showTween.PlayForward();
    }
}
