    /// <summary>
    /// Requests the land-unlock popout for the given area id.
    /// </summary>
    public class LandUnlock_HandlerEventArgs : ShowPopout_HandlerEventArgs
    {
        public int m_areaId;
        public LandUnlock_HandlerEventArgs(int areaId) : base(EPopoutType.LandUnlock)
        {
        m_areaId = areaId;
        }
    }
