/// <summary>
/// The events LoginBase raises for the SDK's answers. Those that a login screen shows are the
/// same events as its EEventType members; the others have numbers of their own.
/// </summary>
public static class SysEventID
{
    public const int Login_LoginNotice = (int)EEventType.LoginNotice_Show;
    public const int Login_NoUiLogin = (int)EEventType.LoginSDKNoUI_Show;
    public const int UI_ServerError = (int)EEventType.Client_Stop;
    public const int Login_ReadyToLogin = (int)EEventType.UIAccount_Show;
    public const int Login_ResetUserName = (int)EEventType.UIAccount_UpdateAccountInfo;
    public const int Login_SetServerId = 3003;
    public const int Login_SetServer = 3004;
    public const int Login_SetServer_OK = (int)EEventType.ServerList_Hide;
    public const int Login_BindingOK = (int)EEventType.LoginBind_Hide;
    public const int Login_BindingFail = 3007;
    public const int UI_ShowErrorMsg = (int)EEventType.LoginBind_Tips;
}
