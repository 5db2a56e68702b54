// Stand-in for the channel login/pay SDK (GameLogin and its callback interfaces and data): a sign-in
// service is not rebuilt here. Its login side answers as the SDK would, on the next OnUpdate (which
// the login system calls): Start initialises and reports it, a guest login always succeeds, an
// account logs in once registered, and it hands over one zone with one server at Address:Port (a
// setting, 127.0.0.1 by default). Its pay side answers at once, unpaid.
using System;
using System.Collections.Generic;

public delegate void LoginDelegate();

public enum LoginPlatform { FACEBOOK, WECHAT }

public enum CHANNEL_UI { UI, SDK_NOUI, VELDADEX }

public enum CHANNEL_NAME { NONE, WECHAT }

public class LoginParams
{
    public string UserName;
    public string Token;
    public string U8ID;
    public string SDKUserID;
    public string SDKUserName;
}

public class RegisterParams
{
    public string UserName;
    public string Password;
}

public class AccountInfo
{
    public string UserName;
    public string Password;
    public int GameServer;
}

public class GameZone
{
    public int Id;
    public string Name;
}

public class GameServer
{
    public int Id;
    public string Name;
    public string Address;
    public string Port;
    public int Heat;
}

public class PayParams
{
    public string ProductID;
    public string ProductName;
    public string ProductDesc;
    public int Price;
    public int BuyNum;
    public int CoinNum;
    public string ServerID;
    public string ServerName;
    public string RoleID;
    public string RoleName;
    public int RoleLevel;
    public string Vip;
    public string OrderID;
    public string Extension;
    public string U8ID;
    public string SDKUserID;
}

public class GameParams
{
    public int DataType;
    public string RoleID;
    public string RoleName;
    public string RoleLevel;
    public int ServerID;
    public string ServerName;
    public int MoneyNum;
    public string RoleCreateTime;
    public string RoleLevelUpTime;
}

public interface ILoginSDKInterface
{
    void RegisterSuccess(RegisterParams param);
    void RegisterFailed(string msg);
    void LoginInitialized();
    void LoginSuccess(LoginParams param);
    void LoginFailed(string msg);
    void LogoutSuccess(AccountInfo oldAccount, AccountInfo newAccount);
    void SwitchLoginSuccess();
    void LoginReTry(LoginDelegate action);
    void AutoLogin(AccountInfo account);
    void ServerConfigSuccess(GameZone zone, GameServer server);
    void ServerConfigFailed();
    void OnUpdateMessage(string msg);
    void LoginNoticeUI();
    void DaldanexLoginUI();
    void NoUISDKLoginUI();
    void GuestLoginSuccess(LoginParams param);
    void BindSucceeded();
    void BindFailed(string msg);
    void BindFailedBinded(string msg);
    void BindFailedHaveData(string msg);
    void UnBindUserFailed();
    void UnBindUserSucceeded();
}

public interface IPaySDKInterface
{
    void PayInit(LoginParams param);
    void PaySuccess();
    void PayFailed(string msg);
}

/// <summary>
/// The SDK's state is shared by every GameLogin object, as the game reaches it both as
/// GameLogin.Instance and as its own Singleton.
/// </summary>
public class GameLogin
{
    /// <summary>The address and port of the game server the SDK hands over.</summary>
    public static string ServerAddress = "127.0.0.1";
    public static int ServerPort = 9100;

    static readonly GameLogin s_instance = new GameLogin();
    public static GameLogin Instance { get { return s_instance; } }

    static ILoginSDKInterface s_login;
    static IPaySDKInterface s_pay;
    static readonly List<Action> s_pending = new List<Action>();
    static readonly Dictionary<string, string> s_accounts = new Dictionary<string, string>();
    static AccountInfo s_account;

    public int ClientID { get { return 1; } }
    public CHANNEL_UI ChannelUI { get { return CHANNEL_UI.UI; } }
    public CHANNEL_NAME ChannelName { get { return CHANNEL_NAME.NONE; } }
    public string SHARE_URL { get { return ""; } }
    static bool s_enterGameFlag;
    public bool EnterGameFlag { get { return s_enterGameFlag; } set { s_enterGameFlag = value; } }

    static void Later(Action callback)
    {
        lock (s_pending)
        {
            s_pending.Add(callback);
        }
    }

    /// <summary>A second Start of the same session (the same login object) is answered once only.</summary>
    public void Start(ILoginSDKInterface login, IPaySDKInterface pay)
    {
        if (s_login == login)
        {
            return;
        }
        s_login = login;
        s_pay = pay;
        Later(() => s_login.LoginInitialized());
    }

    /// <summary>Delivers the answers due since the last call.</summary>
    public void OnUpdate(float curTime)
    {
        Action[] due;
        lock (s_pending)
        {
            due = s_pending.ToArray();
            s_pending.Clear();
        }
        foreach (Action callback in due)
        {
            callback();
        }
    }

    static LoginParams Params(string userName)
    {
        return new LoginParams { UserName = userName, Token = Guid.NewGuid().ToString("N"), U8ID = userName, SDKUserID = userName, SDKUserName = userName };
    }

    public void LoginGuest()
    {
        LoginParams param = Params("guest");
        UnityEngine.Debug.Log("[GameLogin] guest login: " + param.UserName);
        s_account = new AccountInfo { UserName = param.UserName, GameServer = 1 };
        Later(() => { s_login.GuestLoginSuccess(param); s_login.LoginSuccess(param); });
    }

    public void Login(string userName, string password)
    {
        string known;
        if (s_accounts.TryGetValue(userName ?? "", out known) && known == password)
        {
            s_account = new AccountInfo { UserName = userName, Password = password, GameServer = 1 };
            Later(() => s_login.LoginSuccess(Params(userName)));
        }
        else
        {
            Later(() => s_login.LoginFailed("wrong account or password"));
        }
    }

    public void Register(string userName, string password)
    {
        if (string.IsNullOrEmpty(userName) || s_accounts.ContainsKey(userName))
        {
            Later(() => s_login.RegisterFailed("account not available"));
            return;
        }
        s_accounts[userName] = password;
        Later(() => s_login.RegisterSuccess(new RegisterParams { UserName = userName, Password = password }));
    }

    /// <summary>Third-party platforms are not reachable from here.</summary>
    public void LoginCustom(LoginPlatform platform)
    {
        Later(() => s_login.LoginFailed(platform + " login is not available"));
    }

    public void LoginCustomBind(LoginPlatform platform)
    {
        Later(() => s_login.BindFailed(platform + " is not available"));
    }

    public void Logout()
    {
        AccountInfo old = s_account;
        s_account = null;
        Later(() => s_login.LogoutSuccess(old, null));
    }

    public GameZone[] GetZones()
    {
        return new GameZone[] { new GameZone { Id = 1, Name = "1" } };
    }

    public GameServer[] GetServersByZoneID(int zoneId)
    {
        return zoneId == 1 ? new GameServer[] { GetServerWithId(1) } : new GameServer[0];
    }

    public GameServer GetServerWithId(int serverId)
    {
        if (serverId != 1)
        {
            return null;
        }
        return new GameServer { Id = 1, Name = "1", Address = ServerAddress, Port = ServerPort.ToString(), Heat = ClientID };
    }

    public void Server(int zoneId, int serverId)
    {
        GameZone zone = Array.Find(GetZones(), z => z.Id == zoneId);
        GameServer server = zone == null ? null : Array.Find(GetServersByZoneID(zoneId), s => s.Id == serverId);
        if (server == null)
        {
            Later(() => s_login.ServerConfigFailed());
            return;
        }
        Later(() => s_login.ServerConfigSuccess(zone, server));
    }

    /// <summary>The store answers at once, wherever the game is: unpaid.</summary>
    public void Pay(PayParams param)
    {
        s_pay.PayFailed("unpaid");
    }

    public void SubmitGameData(GameParams param)
    {
    }

    public void OpenURL()
    {
    }
}

/// <summary>The SDK's own login screen: it logs the player in as a guest.</summary>
public class SDKInterface
{
    static readonly SDKInterface s_instance = new SDKInterface();
    public static SDKInterface Instance { get { return s_instance; } }

    public void Login()
    {
        GameLogin.Instance.LoginGuest();
    }
}

/// <summary>The login notice the SDK serves: none.</summary>
public class LoginNotice
{
    public string Notice { get { return ""; } }
}
