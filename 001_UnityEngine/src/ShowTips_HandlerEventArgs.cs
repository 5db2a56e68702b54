    /// <summary>
    /// Requests the tips popout with the tip text to show.
    /// </summary>
    public class ShowTips_HandlerEventArgs : ShowPopout_HandlerEventArgs
    {
        public string m_tips;

        public ShowTips_HandlerEventArgs(string tips) : base(EPopoutType.Tips)
        {
            m_tips = tips;
        }
    }
