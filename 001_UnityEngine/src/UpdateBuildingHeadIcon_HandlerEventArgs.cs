/// <summary>
/// Game event asking to update the head icon of one building.
/// </summary>
public class UpdateBuildingHeadIcon_HandlerEventArgs : GameEvent
{
    public BuildingData_Base m_bd;

    public UpdateBuildingHeadIcon_HandlerEventArgs(BuildingData_Base bd) : base(EEventType.UpdateBuildingHeadIcon)
    {
        m_bd = bd;
    }
}
