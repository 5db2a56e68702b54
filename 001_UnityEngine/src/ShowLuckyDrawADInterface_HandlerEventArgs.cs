/// <summary>
/// Requests the lucky-draw ad popout and carries no other data.
/// </summary>
public class ShowLuckyDrawADInterface_HandlerEventArgs : ShowPopout_HandlerEventArgs
{
    public ShowLuckyDrawADInterface_HandlerEventArgs() : base(EPopoutType.LuckyDrawAd)
    {
    }
     
}
