/*
 * Confirm dialog: confirming calls WatchAdAddRefreshTimes, broadcasts UpdateRefreshBtn so
 * listeners can redraw, then hides; cancel only hides.
 */
using UnityEngine.UI;

public class Popout_BusinessmanWatchAd : PopoutBase
{
    public Button m_confirmBtn;
    public Button m_cancelBtn;

    protected override void OnAwaked()
    {
        m_confirmBtn.onClick.AddListener(delegate ()
        {
            Singleton<GameSaver>.Instance.Recoder.m_businessmanSys.WatchAdAddRefreshTimes();
            GameSystem.EventMgr.TriggerEvent(new GameEvent(EEventType.UpdateRefreshBtn));
            Hide();
        });
        m_cancelBtn.onClick.AddListener(delegate () { Hide(); });
    }
}
