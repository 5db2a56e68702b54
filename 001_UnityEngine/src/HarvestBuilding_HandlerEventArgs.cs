/*
 * Carries one building's data in a HarvestBuilding game event.
 */
using UnityEngine;

public class HarvestBuilding_HandlerEventArgs : GameEvent
{
    public BuildingData_Base m_data;
    public HarvestBuilding_HandlerEventArgs(BuildingData_Base data):base(EEventType.HarvestBuilding)
    {
        m_data = data;
    }
}
