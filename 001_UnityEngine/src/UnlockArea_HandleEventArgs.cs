

/// <summary>
/// Game event of the UnlockMapArea type carrying the new area id.
/// </summary>
public class UnlockArea_HandleEventArgs:GameEvent
{
    public int m_newAreaId;

    public UnlockArea_HandleEventArgs(int areaId):base(EEventType.UnlockMapArea)
    {
        m_newAreaId = areaId;
    }
}
