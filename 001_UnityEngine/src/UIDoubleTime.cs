/*
 * Runs a pop-up opened by START_PVE_DOUBLE_TIME_SHOW that shows a translated message containing a
 * doubled time value. Its button raises START_PVE_GAME_ADD_LEVEL and then hides both the frame and
 * the panel.
 */
using UnityEngine;

public class UIDoubleTime : UIBase
{
    public DaldanexPopFrameSimple m_popFrame;
    public UIButton m_nextLevel;

    public DaldanexLabel m_doubleTime;
    protected override SysEventData[] GetUIEventMap()
    {
        return new SysEventData[]{
            new SysEventData(START_PVE_DOUBLE_TIME_SHOW, Show),
        };
    }

    protected override void OnAwaked()
    {
        Hide();
    }

    protected override void OnStarted()
    {
        UIEventListener.Get(m_nextLevel.gameObject).onClick = (x) =>
        {
            GameSystem.EventMgr.TriggerEvent(new GameEvent(START_PVE_GAME_ADD_LEVEL));
            m_popFrame.Hide();
            Hide();
        };
    }

    protected override void OnShowed(IEvent evt)
    {
        m_popFrame.Show();
        // The label text is fetched, translated and formatted again on every show, so it follows
        // the current language.
        var bounceTipsStr = DICT_COMMON_LABEL.Para[43].DESCRIPTION;
        Debugger.LogDebug("[dev] bounceTipsStr = {0}",bounceTipsStr);
        bounceTipsStr = DaldanexLabelLocalization.GetTranslageText(bounceTipsStr);        
        Debugger.LogDebug("[dev] bounceTipsStr GetTranslageText = {0}",bounceTipsStr);

        int addTime = DICT_CLINET_CONST.Para[7].VALUE0;
        // The constant is doubled before it is placed into the string's {0} slot. For example, a
        // VALUE0 of 30 is shown as 60.
        m_doubleTime.Text = string.Format(bounceTipsStr, addTime * 2);
    }
}
