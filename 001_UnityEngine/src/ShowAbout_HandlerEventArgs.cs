    /// <summary>
    /// Requests the About popout for a given about id.
    /// </summary>
    public class ShowAbout_HandlerEventArgs : ShowPopout_HandlerEventArgs
    {
        public int m_aboutId;
        public ShowAbout_HandlerEventArgs(int aboutId) : base(EPopoutType.About)
        {
        m_aboutId = aboutId;
        }
    }
