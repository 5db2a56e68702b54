/*
 * Obstacle view keeping its data cast to BuildingData_Obstacle, null if mismatched.
 */
using UnityEngine;

public class BuildingObj_Obstacle : BuildingObj_Base
{
    public BuildingData_Obstacle m_obsData;

    protected override void OnInit()
    {
        this.m_obsData = (this.m_buildingData as BuildingData_Obstacle);
    }
}
