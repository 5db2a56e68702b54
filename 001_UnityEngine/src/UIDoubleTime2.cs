/*
 * Popup that starts hidden and opens when the SuccessToDoubleTime event fires. Its label is filled
 * from a translated format string and a client constant. The next-level button raises
 * SuccessToCoinRoulette and hides the popup.
 */
using UnityEngine;

public class UIDoubleTime2 : UIBase
{
	public UIButton m_nextLevel;
    public DaldanexLabel m_doubleTime;

    protected override SysEventData[] GetUIEventMap()
    {
        return new SysEventData[]{ new SysEventData((int)Client.GameEventType.SuccessToDoubleTime,Show)};
    }

    protected override void OnAwaked()
    {
        Hide();
    }

    protected override void OnStarted()
    {
        // The popup hides right after raising the event, so the next screen opens with this one
        // closed.
        UIEventListener.Get(m_nextLevel.gameObject).onClick = (GameObject x) =>
        {
            GameSystem.EventMgr.TriggerEvent(new GameEvent((int)Client.GameEventType.SuccessToCoinRoulette));
            Hide();
        };
    }

    protected override void OnShowed(IEvent evt)
    {
        string tipsStr = DICT_COMMON_LABEL.Para[43].DESCRIPTION;
        Debugger.LogDebug("[dbg] bounceTipsStr = {0}",tipsStr);

        // The table text is translated before formatting, so the placeholder must survive
        // translation.
        tipsStr = DaldanexLabelLocalization.GetTranslageText(tipsStr);
        Debugger.LogDebug("[dbg] bounceTipsStr GetTranslageText = {0}", tipsStr);

        int DoubleTime = DICT_CLINET_CONST.Para[(int)ClientConstType.LevelControl_doubleTimes].VALUE0;
        // The constant is doubled before display; a constant of 3 puts 6 into the placeholder.
        m_doubleTime.Text = string.Format(tipsStr, DoubleTime * 2);
    }
}
