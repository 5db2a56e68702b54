    /// <summary>
    /// Game event of the HidePopout type wrapping another event as its argument.
    /// </summary>
    public class HidePopout_HandlerEventArgs : GameEvent
    {
        public IEvent m_args;

        public HidePopout_HandlerEventArgs(IEvent args) : base(EEventType.HidePopout)
        {
            m_args = args;
        }
    }
