    /// <summary>
    /// Requests the businessman watch-ad popout and carries no data besides its type.
    /// </summary>
    public class BusinessmanWatchAd_HandlerEventArgs : ShowPopout_HandlerEventArgs
    {
        public BusinessmanWatchAd_HandlerEventArgs() : base(EPopoutType.BusinessmanRefresh_WatchAd)
        {
        }
    }
