/*
 * Login popup. Its event map lets other code show it, hide it or fill its fields. On start it
 * wires the login button and hides itself. A click reads the account and password inputs, stops on
 * either being empty, and otherwise passes both to GameLogin.Login.
 */
using UnityEngine;
using UnityEngine.UI;
using csproto;

public class UIAccount : UIBase
{
    #region view
    public DaldanexPopFrameSimple          m_accountPopFrame;
    public DaldanexInput               m_accountInput;
    public DaldanexInput               m_passwordInput;
    public DaldanexButton              m_loginBtn;
    #endregion

    #region override Event

    protected override SysEventData[] GetUIEventMap()
    {
        return new SysEventData[]
        {
            new SysEventData(EEventType.UIAccount_Show, Show),
            new SysEventData(EEventType.UIAccount_Hide, Hide),
            new SysEventData(EEventType.UIAccount_UpdateAccountInfo, UpdateAccountInfo),
        };
    }

    protected override void OnAwaked()
    {
        
    }

    protected override void OnStarted()
    {
        UIEvents();

        // Hidden at start, so the popup appears only when a UIAccount_Show event arrives.
        Hide();
    }

    protected override void OnDestroyed()
    {

    }

    protected override void OnShowed(IEvent evt)
    {
        m_accountPopFrame.Show();
    }

    protected override void OnHided(IEvent evt)
    {
        
    }

    #endregion

    #region UI Event

    void UIEvents()
    {
        EventDelegate.Add(m_loginBtn.m_button.onClick, OnClicked_Login);
    }

    /// <summary>
    /// 登陆
    /// </summary>
    void OnClicked_Login()
    {
        string account = m_accountInput.m_input.text;
        string password = m_passwordInput.m_input.text;

        // Empty input is only logged; the popup stays open with no message to the player.
        if(string.IsNullOrEmpty(account))
        {
            Debugger.Log("[UIAccount] 帐号为空! ");
            return;
        }

        if(string.IsNullOrEmpty(password))
        {
            Debugger.Log("[UIAccount] 密码为空! ");
            return;
        }

        Singleton<GameLogin>.Instance.Login(account, password);
    }

    bool UpdateAccountInfo(IEvent evt)
    {
        // Both parameters have ToString called on them, so a null parameter throws here.
        m_accountInput.m_input.text = evt.GetParam1().ToString();
        m_passwordInput.m_input.text = evt.GetParam2().ToString();

        return true;
    }
    #endregion
}
