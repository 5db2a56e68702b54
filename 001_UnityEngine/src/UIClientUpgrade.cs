/*
 * Notice popup. It hides its frame on awake and wires its buttons on start. An OnClientStop event
 * supplies the message and the button text, then shows the popup. Confirm calls GameLogin.OpenURL
 * and close quits the application.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 客户端升级界面
/// </summary>
public class UIClientUpgrade : UIBase
{
    public DaldanexPopFrameSimple      m_popupFrame;
    public Text                 m_title;
    public Text                 m_content;
    public Text                 m_btnText;
    public Button               m_confirmBtn;
    public Button               m_closeBtn;
    protected override void OnAwaked()
    {
        base.OnAwaked();
        // Starts hidden so the frame shows only after an OnClientStop event.
        m_popupFrame.Hide();
    }

    protected override void OnStarted()
    {        
        m_closeBtn.onClick.AddListener(CloseApplication);
        m_confirmBtn.onClick.AddListener(GoToAppStore);
    }

    protected override SysEventData[] GetUIEventMap()
    {
        return new SysEventData[]
        {
            new SysEventData(EEventType.OnClientStop, OnClientStop),
        };
    }

    bool OnClientStop(IEvent evt)
    {
        string msg = evt.GetParam1().ToString();
        string btnText = evt.GetParam2().ToString();

        // The confirm button is switched back on each time the popup shows.
        TT2Helper.SetGameObjectActive(m_confirmBtn.gameObject, true);
        TT2Helper.SetText(m_title, "通知");
        TT2Helper.SetText(m_btnText, btnText);
        TT2Helper.SetText(m_content, msg);

        // Show switches m_uiObj on and then calls OnShowed, which opens the frame.
        Show();

        return false;
    }

    protected override void OnShowed(IEvent evt)
    {
        m_popupFrame.Show();
    }

    void CloseApplication()
    {
        // Application.Quit has no effect when running in the Unity editor.
        Application.Quit();
    }

    void GoToAppStore()
    {
        Singleton<GameLogin>.Instance.OpenURL();
    }
}
