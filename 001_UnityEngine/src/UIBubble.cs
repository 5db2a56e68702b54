/*
 * Runs a bubble through three states. Show makes it visible and starts a timer. After
 * m_delayHideTime seconds it switches to HideSlowy and plays the hide animation. Once that clip's
 * length has elapsed, HideForce deactivates it and returns the state to None. Clicks are forwarded
 * to the callback given to Show.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIBubble : UIPrefab
{
    public Animation m_hideAnim;

    public float m_delayHideTime = 3;

    private float m_stateTime = 0;
    public EUIBubbleState m_state;
    public System.Action m_onClick;

    /// <summary>
    /// m_stateTime is reset on every state change, so each state measures only its own time; with
    /// the default of 3, the hide animation starts three seconds after Show.
    /// </summary>
    private void Update()
    {
        switch (m_state)
        {
            case EUIBubbleState.Show:
                {
                    m_stateTime += Time.deltaTime;
                    if (m_stateTime >= m_delayHideTime)
                    {
                        m_stateTime = 0;
                        m_state = EUIBubbleState.HideSlowy;
                        TT2Helper.PlayAnim(m_hideAnim, null, true, true);
                    }
                    break;
                }
            case EUIBubbleState.HideSlowy:
                {
                    m_stateTime += Time.deltaTime;
                    if (m_stateTime >= m_hideAnim[m_hideAnim.clip.name].length)
                    {
                        HideForce();
                    }
                    break;
                }
            default:
                break;
        }
    }

    public void Show(System.Action onClick = null)
    {
        // A call while already showing keeps the first callback and does not restart the timer; a
        // call during HideSlowy or None stops the hide animation, calls PlayBackAnim on it and
        // restarts the timer.
        if (m_state != EUIBubbleState.Show)
        {
            m_onClick = onClick;
            TT2Helper.SetGameObjectActive(this.gameObject, true);
            TT2Helper.StopAnim(m_hideAnim);
            TT2Helper.PlayBackAnim(m_hideAnim, null, true);

            m_state = EUIBubbleState.Show;
            m_stateTime = 0;
        }
    }

    public void HideForce()
    {
        m_state = EUIBubbleState.None;
        m_stateTime = 0;
        TT2Helper.StopAnim(m_hideAnim);
        TT2Helper.SetGameObjectActive(this.gameObject, false);
    }

    protected override void OnPointerClick_Inherit(PointerEventData eventData)
    {
        if (m_onClick != null)
        {
            m_onClick();
        }
    }
}
