
    /// <summary>
    /// Requests the character random-event popout; the constructor takes the event id first and the
    /// dialog id second.
    /// </summary>
    public class ShowDialog_CharEvent_HandlerEventArgs : ShowPopout_HandlerEventArgs
    {
        public int m_dialogID;
        public int m_eventId;
        

        public ShowDialog_CharEvent_HandlerEventArgs(int eventId,int dialogId) : base(EPopoutType.CharRandomEvent)
        {
            m_eventId = eventId;
            m_dialogID = dialogId;
        }
    }
