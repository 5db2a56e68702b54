/*
 * Base for popup panels that animate in and out. OnShowed stores the show event, plays the show
 * animation forward and starts a timer of the clip's length that then runs m_showFinishAc. OnHided
 * stops that timer and plays the animation backward. After the clip's length it destroys the
 * object, raises a hide event carrying the stored show data and runs m_hideFinishAc. m_popoutState
 * turns a repeated show or hide into a no-op.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PopoutBase : UIBase
{
    public Button m_closeBtn;
    public Animation m_showAnim;
    protected Action m_showFinishAc;
    protected Action m_hideFinishAc;
    private CommonTimer m_showFinish;
    [HideInInspector]
    public EPopoutType m_popoutType;
    protected IEvent m_popoutData;
    public EPopoutState m_popoutState;

    protected override void OnStarted()
    {
        transform.localScale = Vector3.one;
        if (m_closeBtn != null)
        {
            // The close button runs the subclass hook first, then hides, then cancels any building
            // selection.
            m_closeBtn.onClick.AddListener(() =>
            {
                OnClickClose();
                Hide(null);
                TT2ControlCenter.Instance.CancelSelectBuilding();
            });
        }
    }

    protected virtual void OnClickClose()
    {
    }

    protected override void OnShowed(IEvent evt)
    {
        if (m_popoutState == EPopoutState.Show)
        {
            return;
        }
        m_popoutState = EPopoutState.Show;
        m_popoutData = evt;
        // The show event is read as ShowPopout_HandlerEventArgs to get the popup type.
        ShowPopout_HandlerEventArgs args = m_popoutData as ShowPopout_HandlerEventArgs;
        m_popoutType = args.m_type;
        TT2Helper.PlayAnim(m_showAnim, null, true, false);
        float animLength = 0f;
        if (m_showAnim != null)
        {
            animLength = m_showAnim[m_showAnim.clip.name].length;
        }
        m_showFinish = new CommonTimer(animLength, (Action<int>)null, false, () =>
        {
            if (m_showFinishAc != null)
            {
                m_showFinishAc.Invoke();
            }
        }, (Action<int>)null);
    }

    protected override void OnHided(IEvent evt)
    {
        if (m_popoutState == EPopoutState.Hide)
        {
            return;
        }
        m_popoutState = EPopoutState.Hide;
        // Stopping the show timer keeps m_showFinishAc from firing once hiding has begun.
        if (m_showFinish != null)
        {
            m_showFinish.Stop();
        }
        TT2Helper.PlayBackAnim(m_showAnim, null, true);
        // With no animation the delay is zero, so destruction follows at once.
        float animLength = m_showAnim == null ? 0f : m_showAnim[m_showAnim.clip.name].length;
        new CommonTimer(animLength, (Action<int>)null, true, () =>
        {
            Destroy(gameObject);
            GameSystem.EventMgr.TriggerEvent(new HidePopout_HandlerEventArgs(m_popoutData));
            if (m_hideFinishAc != null)
            {
                m_hideFinishAc.Invoke();
            }
        }, (Action<int>)null);
    }

    public enum EPopoutState : int
    {
        None,
        Show,
        Hide
    }
}
