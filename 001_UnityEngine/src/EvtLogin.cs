/// <summary>
/// The login screens' events: the same events as their EEventType members.
/// </summary>
public static class EvtLogin
{
    /// <summary>
    /// Each id is the matching EEventType member cast to int, so a trigger under either name
    /// reaches the same listeners, and a renumbering in EEventType carries through here.
    /// </summary>
    public const int OpenRegister = (int)EEventType.Register_Show;
    public const int CloseRegister = (int)EEventType.Register_Hide;
    public const int OpenLogin = (int)EEventType.Account_Show;
    public const int OpenServerList = (int)EEventType.ServerList_Show;
    public const int ClostServerList = (int)EEventType.ServerList_Hide;
    public const int OpenBind = (int)EEventType.LoginBind_Show;
    public const int CloseBind = (int)EEventType.LoginBind_Hide;
    public const int ShowBindTips = (int)EEventType.LoginBind_Tips;
    public const int OpenLoginNotice = (int)EEventType.LoginNotice_Show;
    public const int OpenDaldanexLogin = (int)EEventType.LoginDaldanex_Show;
    public const int CloseDaldanexLogin = (int)EEventType.LoginDaldanex_Hide;
    public const int ShowLoginSDK = (int)EEventType.LoginSDKNoUI_Show;
    /// <summary>
    /// OpenRegister/CloseRegister, OpenBind/CloseBind and the others pair a _Show member with its
    /// _Hide member of the same screen.
    /// </summary>
    public const int HideLoginSDK = (int)EEventType.LoginSDKNoUI_Hide;
}
