/*
 * Confirm dialog: confirming broadcasts RecreateBusinessman for listeners to act on and hides;
 * cancel only hides, so nothing changes here directly.
 */
using UnityEngine.UI;

public class Popout_BusinessmanWatchAd_NoEnoughItem : PopoutBase
{
    public Button m_confirmBtn;
    public Button m_cancelBtn;
    protected override void OnAwaked()
    {
        m_confirmBtn.onClick.AddListener(delegate ()
        {
            GameSystem.EventMgr.TriggerEvent(new GameEvent(EEventType.RecreateBusinessman));
            Hide();
        });
        m_cancelBtn.onClick.AddListener(delegate () { Hide(); });
    }
}
