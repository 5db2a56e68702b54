/*
 * Screen shown when the server answers with a protocol error. Its buttons quit the application or
 * open a URL through GameLogin, and showing it fires an event that hides the logo and background.
 */
using csproto;
using UnityEngine;

public class UIUpdateClient : UIBase
{
    public UIButton m_exitBtn;
    public UIButton m_appStoreBtn;

    protected override SysEventData[] GetUIEventMap()
    {
        // Maps the CSResProtocolError response ID to Show, so that response opens this screen.
        return new SysEventData[]
        {
            new SysEventData( CSProtoExtension.GetProtocolID(typeof(CSResProtocolError)), Show )
        };
    }

    protected override void OnStarted()
    {
        UIEvents();
    }

    private void UIEvents()
    {
        UIEventListener.Get(m_exitBtn.gameObject).onClick = (GameObject x) => { OnClick_ExitGame(); };
        UIEventListener.Get(m_appStoreBtn.gameObject).onClick = (GameObject x) =>
        {
            OnClick_GoToAppStore();
        };

    }

    private void OnClick_ExitGame()
    {
        // Application.Quit has no effect inside the Unity editor.
        Application.Quit();
    }

    private void OnClick_GoToAppStore()
    {
        Singleton<GameLogin>.Instance.OpenURL();
    }

    protected override void OnShowed(IEvent evt)
    {
        GameSystem.EventMgr.TriggerEvent(new GameEvent((int)SYS_EVENT.EXTERNAL_EVENT_HIDE_LOGO_AND_BACKGROUND));
    }
}
