/*
 * Shows a button for a random character event for a configured lifetime. A CharEvent with data
 * restarts the lifetime timer and plays the show animation. Clicking opens the event's dialog and
 * hides the button. When the timer runs out, the control center is asked for a new event timer and
 * the button hides.
 */
using UnityEngine;
using UnityEngine.UI;

public class UICharEventButton : MonoBehaviour
{
    public Button m_button;
    public Animation m_animation;
    private int m_charEventLifeTime;
    private CHAR_EVENT_DATA m_charEventData;

    private CommonTimer m_timer;
    private System.Action m_onAnimationComplete;

    void Awake()
    {
        m_charEventLifeTime = DICT_SERVER_CONSTANT.Para[16].VALUE1;
        GameSystem.EventMgr.AddListener((int)ClientEventType.CharEvent, OnCharEventUpdate);
        m_button.onClick.AddListener(OnClick_ShowCharEvent);
        Hide();
    }

    void OnDestroy()
    {
        GameSystem.EventMgr.DetachListener((int)ClientEventType.CharEvent, OnCharEventUpdate);
    }

    private void OnClick_ShowCharEvent()
    {
        GameSystem.EventMgr.TriggerEvent(new ShowDialog_CharEvent_HandlerEventArgs(m_charEventData.ID, m_charEventData.CHAR_DIALOG_ID));
        Hide();
    }

    private void OnAnimationComplete()
    {
        // The action is cleared after the call, so it runs at most once per hide.
        if (m_onAnimationComplete != null)
        {
            m_onAnimationComplete();
        }
        m_onAnimationComplete = null;
    }

    /// <summary>
    /// Clearing the completion action stops a pending hide from deactivating the object after it
    /// has been shown again.
    /// </summary>
    private void Show()
    {
        TT2Helper.SetGameObjectActive(gameObject, true);
        m_onAnimationComplete = null;
        TT2Helper.PlayAnim(m_animation, null);
        TT2ControlCenter.Instance.PlayerOperation(EPlayerOperationType.CharRandomEvent_Show);
    }

    private void Hide()
    {
        if (m_timer != null)
        {
            m_timer.Stop();
        }
        m_timer = null;

        m_charEventData = null;
        // The object is deactivated only after the back animation's clip length has passed,
        // through OnAnimationComplete.
        m_onAnimationComplete = () =>
        {
            TT2Helper.SetGameObjectActive(gameObject, false);
        };
        TT2Helper.PlayBackAnim(m_animation);
        new CommonTimer(m_animation[m_animation.clip.name].length, null, false, () =>
        {
            OnAnimationComplete();
        });
    }

    bool OnCharEventUpdate(IEvent evt)
    {
        m_charEventData = (CHAR_EVENT_DATA)evt.GetParam1();
        // A null event payload is stored but neither shows nor hides the button.
        if(m_charEventData != null)
        {
            if (m_timer != null)
            {
                m_timer.Stop();
                m_timer = null;
            }
            m_timer = new CommonTimer(m_charEventLifeTime, null, false, OnTimerFinished);

            Show();
        }
        return false;
    }

    private void OnTimerFinished()
    {
        TT2ControlCenter.Instance.NewEventTimer();
        Hide();
    }
}
