/*
 * Wraps one building's data in a game event tagged with the None event type.
 */
using UnityEngine;

/// <summary>
/// 开启建筑信息界面
/// </summary>
public class BuildingInfo_Args : GameEvent
{
    public BuildingData_Base m_buildingData;

    public BuildingInfo_Args(BuildingData_Base building) : base(EEventType.None)
    {
        m_buildingData = building;
    }
}
