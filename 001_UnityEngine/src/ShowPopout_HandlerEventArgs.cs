    /// <summary>
    /// All popouts share the ShowPopout event type and are told apart by m_type; m_delayShowSeconds
    /// stays 0 unless set.
    /// </summary>
    public class ShowPopout_HandlerEventArgs : GameEvent
    {
        public EPopoutType m_type;
    public float m_delayShowSeconds;

        public ShowPopout_HandlerEventArgs(EPopoutType type):base(EEventType.ShowPopout)
        {
            m_type = type;
        }
    }
