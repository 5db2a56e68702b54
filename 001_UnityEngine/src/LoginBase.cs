/*
 * Receives the login SDK's callbacks and turns them into game events, state changes and the game
 * server connection. The account parameters, the guest parameters and the chosen server are kept
 * in fields. LoginSuccess stores the account parameters, and ServerConfigSuccess stores the server
 * and calls ConnetServer, whose callback sends the account login request. The AccountLogin
 * response then enters the main home state through GameEntered. Bind failures fall back to the
 * guest parameters, and listeners for the bind and login responses are added on construction and
 * detached in the finalizer.
 */
using System;
using UnityEngine;
using csproto;

public class LoginBase : Singleton<LoginBase>, ILoginSDKInterface
{
    private LoginParams m_guestLoginParam = null;
    private LoginParams m_loginParam = null;
    private GameServer m_gameServer = null;
    private GameZone m_gameZone = null;
    private string m_loginMsg = "";

    /// <summary>
    /// Both responses arrive through GameSystem.EventMgr, so this instance must exist before they
    /// do.
    /// </summary>
    public LoginBase()
    {
        GameSystem.EventMgr.AddListener(csproto.CSProtoExtension.GetProtocolID(typeof(csproto.CSResBindAccount)), AccountBinded);
        GameSystem.EventMgr.AddListener(csproto.CSProtoExtension.GetProtocolID(typeof(csproto.CSResAccountLogin)), GameEntered);
    }

    ~LoginBase()
    {
        GameSystem.EventMgr.DetachListener(csproto.CSProtoExtension.GetProtocolID(typeof(csproto.CSResBindAccount)), AccountBinded);
        GameSystem.EventMgr.DetachListener(csproto.CSProtoExtension.GetProtocolID(typeof(csproto.CSResAccountLogin)), GameEntered);
    }

#region ILoginSDKInterface
    public void RegisterSuccess(RegisterParams param)
    {
        string userName = param.UserName;
        string password = param.Password;
        //异步回掉，游戏应获取到username和password并跳转回游戏啊登入画面，可以实现自动登入。
        Debugger.Log("注册成功 name={0}", userName);
        // Two events: one moves the UI to the login step, the other carries the new credentials to
        // it.
        GameSystem.EventMgr.TriggerEvent(new GameEvent(SysEventID.Login_ReadyToLogin));
        GameSystem.EventMgr.TriggerEvent(new GameEvent(SysEventID.Login_ResetUserName, userName, password));
    }

    public void RegisterFailed(string msg)//注册失败
    {
        Debugger.Log(msg);

        //注册失败，游戏提示用户，此时不会调用到login的接口。
    }

    public void LoginInitialized()//初始化完成
    {
        Singleton<GameLogin>.Instance.LoginGuest();
    }

    public void LoginSuccess(LoginParams param) //登录成功
    {
        m_loginParam = param;
        // Only server id 1 is checked; when its Heat equals the client id, the game goes straight
        // to the main home state.
        GameServer server = Singleton<GameLogin>.Instance.GetServerWithId(1);

        if (server != null && server.Heat == Singleton<GameLogin>.Instance.ClientID)
        {
            GameRoot.SwitchToState(EGameStateType.MainHome);
            return;
        }

        // Otherwise a server error is raised, with the default texts if server 1 is missing, or
        // with that server's Name and Address when it exists.
        string noticeMsg = "游戏维护中！";
        string serverName = "官网";
        if (server != null)
        {
            serverName = server.Name;
            noticeMsg = server.Address;
        }
        GameSystem.EventMgr.TriggerEvent(new GameEvent(SysEventID.UI_ServerError, noticeMsg, serverName));
    }

    public void LoginFailed(string msg)//登录失败
    {
        Debugger.Log(msg);
        // Only the VELDADEX channel UI retries, through a new guest login.
        if (Singleton<GameLogin>.Instance.ChannelUI == CHANNEL_UI.VELDADEX)
        {
            DaldanexLoginUI();
        }
    }

    public void LogoutSuccess(AccountInfo oldAccount, AccountInfo newAccount) // 登出游戏账号回调,一旦登出需要重登
    {
        // All session state is cleared, so ConnetServer refuses to connect until login and server
        // config run again.
        m_loginParam = null;
        m_gameZone = null;
        m_gameServer = null;

        DaldanexLoginUI();
    }

    public void SwitchLoginSuccess() //切换账号登录 /logoutClient的回调
    {
        GameRoot.SwitchToState(EGameStateType.Login);
    }

    public void LoginReTry(LoginDelegate action) //登录重试
    {
        // A null action is ignored.
        if (action != null) 
        {
            action();
            action = null;
        }
    }

    public void AutoLogin(AccountInfo account)  //自动登录
    {
        GameSystem.EventMgr.TriggerEvent(new GameEvent(SysEventID.Login_ResetUserName, account.UserName, account.Password));
        GameSystem.EventMgr.TriggerEvent(new GameEvent(SysEventID.Login_SetServerId, account.UserName));
        GameSystem.EventMgr.TriggerEvent(new GameEvent(SysEventID.Login_SetServer, Singleton<GameLogin>.Instance.GetServerWithId(account.GameServer)));
    }

    /// <summary>
    /// Must come after LoginSuccess, because ConnetServer needs m_loginParam and otherwise only
    /// logs a warning.
    /// </summary>
    public void ServerConfigSuccess(GameZone zone, GameServer server)
    {
        m_gameZone = zone;
        m_gameServer = server;
        GameSystem.EventMgr.TriggerEvent(new GameEvent(SysEventID.Login_SetServer, server));
        GameSystem.EventMgr.TriggerEvent(new GameEvent(SysEventID.Login_SetServer_OK));
        ConnetServer();
    }

    public void ServerConfigFailed()
    {
    }

    public void OnUpdateMessage(string msg)
    {
        // Only consecutive repeats are suppressed; a different message in between lets the same
        // text log again.
        if (string.Equals(m_loginMsg, msg))
        {
            return;
        }
        Debugger.LogWarning(msg);
        m_loginMsg = msg;
    }

    public void LoginNoticeUI()
    {
        GameSystem.EventMgr.TriggerEvent(new GameEvent(SysEventID.Login_LoginNotice));
    }

    public void DaldanexLoginUI()
    {
        Singleton<GameLogin>.Instance.LoginGuest();
    }

    public void NoUISDKLoginUI()
    {
        GameSystem.EventMgr.TriggerEvent(new GameEvent(SysEventID.Login_NoUiLogin));
    }

    /// <summary>
    /// puzzle: true unless an account (not the guest) has logged in.
    /// </summary>
    public bool IsGuest
    {
        // Reference comparison; both fields start null, so this reads true before any login.
        get { return m_loginParam == m_guestLoginParam; }
    }

    public void GuestLoginSuccess(LoginParams param)
    {
        m_guestLoginParam = param;
    }
    
    public void BindSucceeded()
    {
        GameSystem.EventMgr.TriggerEvent(new GameEvent(SysEventID.Login_BindingOK));
    }
    
    public void BindFailed(string msg)
    {
        // A failed bind puts the account parameters back to the guest ones, which makes IsGuest
        // true again.
        m_loginParam = m_guestLoginParam;
        GameSystem.EventMgr.TriggerEvent(new GameEvent(SysEventID.Login_BindingFail));
    }
    
    public void BindFailedBinded(string msg)
    {
        m_loginParam = m_guestLoginParam;
        GameSystem.EventMgr.TriggerEvent(new GameEvent(SysEventID.Login_BindingFail));
    }

    public void BindFailedHaveData(string msg)
    {
        GameSystem.EventMgr.TriggerEvent(new GameEvent(SysEventID.Login_BindingOK));
    }

    #region iOS游客账号解除绑定
    /// <summary>
    /// 游客账号解除绑定失败
    /// </summary>
    public void UnBindUserFailed()
    {
        m_loginParam = m_guestLoginParam;
        GameSystem.EventMgr.TriggerEvent(new GameEvent(SysEventID.Login_BindingOK));
    }

    /// <summary>
    /// 游客账号解除绑定成功
    /// </summary>
    public void UnBindUserSucceeded()
    {
        GameSystem.EventMgr.TriggerEvent(new GameEvent(SysEventID.Login_BindingOK));
    }
    #endregion
#endregion

    private bool GameEntered(IEvent evt)
    {
        NetEvent ne = evt as NetEvent;
        Debugger.Log("NetEvent {0}", ne.GetKey());
        csproto.CSMsgResBody resp = ((CSMsgResponse)ne.GetParam1()).Body;
        csproto.CSResAccountLogin res = resp.AccLogin;

        // Payment is set up with the parameters active when the response arrives, before the
        // account data is loaded and the state switches.
        Singleton<PayBase>.Instance.PayInit(m_loginParam);

        GameSystem.InitSys.LoadAccount(res.Player);
        GameRoot.SwitchToState(EGameStateType.MainHome);
        Singleton<GameLogin>.Instance.EnterGameFlag = true;
        return true;
    }

    private bool AccountBinded(IEvent evt)
    {
        csproto.CSMsgResBody resp = ((CSMsgResponse)evt.GetParam1()).Body;

        Debugger.Log("bind account res {0}", resp.ResBindAccount.Result);
        // Result 0 shows the fixed message, and other results are only logged; the handler returns
        // true either way.
        if (resp.ResBindAccount.Result == 0)
        {
            GameSystem.EventMgr.TriggerEvent(new GameEvent(SysEventID.UI_ShowErrorMsg, "该账号已被绑定，可直接登录或者使用其它账号进行绑定"));
        }
        return true;
    }

    public void ConnetServer()
    {
        // Each required account and server field is checked; a null or empty one stops the
        // connect, and only the first two checks log a warning.
        if (m_loginParam == null)
        {
            Debugger.LogWarning("无法连接到游戏服务器, 帐号信息错误, 检查登录过程.");
            return;
        }

        if (m_gameServer == null)
        {
            Debugger.LogWarning("无法连接到游戏服务器, 服务器信息错误, 检查服务器设置过程.");
            return;
        }

        if (string.IsNullOrEmpty(m_loginParam.UserName))
        {
            return;
        }

        if (string.IsNullOrEmpty(m_loginParam.Token))
        {
            return;
        }

        if (string.IsNullOrEmpty(m_loginParam.U8ID))
        {
            return;
        }

        if (string.IsNullOrEmpty(m_loginParam.SDKUserID))
        {
            return;
        }

        if (string.IsNullOrEmpty(m_loginParam.SDKUserName))
        {
            return;
        }

        if (string.IsNullOrEmpty(m_gameServer.Address))
        {
            return;
        }

        if (string.IsNullOrEmpty(m_gameServer.Port))
        {
            return;
        }

        // A port string that is not a number makes int.Parse throw.
        GameSystem.NetSys.ConnectServer(m_gameServer.Address, int.Parse(m_gameServer.Port), ConnectCallBack);
    }

    private void ConnectCallBack(int status)
    {
        Debugger.Log("ConnectCallBack {0}", status);

        // Sends fixed protocol and client versions and fixed channel, account and login types; the
        // connect status is passed as the reconnection value.
        csproto.CSMsgReqBody req = new csproto.CSMsgReqBody();
        int requestId = req.Construct(typeof(csproto.CSReqAccountLogin));
        req.AccLogin.ProtocolVersion = 10000;
        req.AccLogin.ClientVersion = "1.0.1";
        req.AccLogin.U8Name = m_loginParam.UserName;
        req.AccLogin.U8ID = m_loginParam.U8ID;
        req.AccLogin.AccessToken = m_loginParam.Token;
        req.AccLogin.ChannelID = 1;
        req.AccLogin.AccountType = 1;
        req.AccLogin.LoginType = 1;
        req.AccLogin.ReConnection = status;
        GameSystem.NetSys.SendMsg(req, requestId);
    }
}
