/// <summary>
/// Game event of the DigFinish type carrying the wasteland building data involved.
/// </summary>
public class DigFinish_HandlerEventArgs : GameEvent
{    
    public BuildingData_Wasteland m_cell;

    public DigFinish_HandlerEventArgs(BuildingData_Wasteland cell):base(EEventType.DigFinish)
    {
                m_cell = cell;
    }
}
