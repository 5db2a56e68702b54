/*
 * Empty-cell view that keeps its data cast to BuildingData_Space.
 */
using UnityEngine;

public class BuildingObj_Space : BuildingObj_Base
{
    public BuildingData_Space m_spaceBuildingData;

    protected override void OnInit()
    {
        this.m_spaceBuildingData = (BuildingData_Space)this.m_buildingData;
    }
}
