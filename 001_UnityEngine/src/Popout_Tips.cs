/*
 * Tip popup that shows a message and hides itself after m_delayHideTimes seconds or on any click.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Popout_Tips : PopoutBase, IPointerClickHandler
{
    public float m_delayHideTimes = 2;
    public Text m_tipsTx;
    CommonTimer m_timer = null;

    protected override void OnShowed(IEvent evt)
    {
        base.OnShowed(evt);
        var arg = (ShowTips_HandlerEventArgs)evt;
        TT2Helper.SetText(m_tipsTx, arg.m_tips);
        // When a tip is shown again while visible, the previous timer is stopped so that only the
        // newest one hides the popup.
        if (m_timer != null)
        {
            m_timer.Stop();
        }
        m_timer = new CommonTimer(m_delayHideTimes, null, true, () =>
        {
            Hide();
            return;
        });
    }
    protected override void OnDestroyed()
    {
        // Stopping the timer here keeps it from calling Hide after the popup is destroyed.
        if (m_timer != null)
        {
            m_timer.Stop();
        }
    }
    public void OnPointerClick(PointerEventData eventData)
    {
        Hide();
    }
}
