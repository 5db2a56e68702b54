    /// <summary>
    /// Requests the businessman watch-ad refresh popout and carries no data besides its type.
    /// </summary>
    public class BusinessmanWatchAdRefresh_HandlerEventArgs : ShowPopout_HandlerEventArgs
    {
        public BusinessmanWatchAdRefresh_HandlerEventArgs() : base(EPopoutType.BusinessmanRefresh_WatchAd_Refresh)
        {
        }
    }
