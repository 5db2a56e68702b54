    /// <summary>
    /// Game event of the SelectMissionType type carrying a plain integer type code.
    /// </summary>
    public class SelectMissionType_HandlerEventArgs:GameEvent
    {
    public int m_type;

    public SelectMissionType_HandlerEventArgs(int type):base(EEventType.SelectMissionType)
        {
        m_type = type;
        }
    }
