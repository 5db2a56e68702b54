/*
 * House view that casts its data to BuildingData_House on init and supplies house-specific effect
 * types for selection and the selection area.
 */
using UnityEngine;

public class BuildingObj_House : BuildingObj_Base
{
    private BuildingData_House m_houseData;

    public override EFxType SelectBuildingFxPath
    {
        get
        {
            return EFxType.Fx_SelectBuilding_House;
        }
    }

    public override EFxType SelectBuildingAreaFxPath
    {
        get
        {
            return EFxType.Fx_SelectBuilding_House_Floor;
        }
    }

    protected override void OnInit()
    {
        this.m_houseData = (BuildingData_House)this.m_buildingData;
    }
}
