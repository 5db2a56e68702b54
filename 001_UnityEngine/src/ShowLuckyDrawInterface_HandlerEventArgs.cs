    /// <summary>
    /// Requests the lucky-draw popout and carries no other data.
    /// </summary>
    public class ShowLuckyDrawInterface_HandlerEventArgs : ShowPopout_HandlerEventArgs
    {
        public ShowLuckyDrawInterface_HandlerEventArgs() : base(EPopoutType.LuckyDraw)
        {
        }
    }
