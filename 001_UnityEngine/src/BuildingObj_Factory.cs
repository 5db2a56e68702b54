/*
 * Scene view of a factory that caches its factory data on init and, every frame, picks a visual
 * state from the data's worker count and skill flags.
 */
using UnityEngine;

public class BuildingObj_Factory : BuildingObj_Base
{
    private BuildingData_Factory m_resBuildingData;

    protected override EFxType SpeedUpFxType
    {
        get
        {
            return EFxType.Fx_Rage_Strong;
        }
    }

    protected override EFxType ProductionUp
    {
        get
        {
            return EFxType.Fx_Rage_Accelerate;
        }
    }

    protected override void OnInit()
    {
        this.m_resBuildingData = (BuildingData_Factory)this.m_buildingData;
    }

    public override void Update()
    {
        base.Update();
        if (this.m_resBuildingData != null)
        {
            // Priority: no workers shows NotWork, a time skill wins over a production skill, and
            // otherwise the factory shows Work.
            if (this.m_resBuildingData.m_workPeople.m_peopleCount == 0)
            {
                this.ChangeBuildingObjState(BuildingObj_Base.EBuildingObjState.NotWork);
            }
            else if (this.m_resBuildingData.m_isTimeSkill)
            {
                this.ChangeBuildingObjState(BuildingObj_Base.EBuildingObjState.SpeedUp);
            }
            else if (this.m_resBuildingData.m_isProductionSkill)
            {
                this.ChangeBuildingObjState(BuildingObj_Base.EBuildingObjState.ProductionUp);
            }
            else
            {
                this.ChangeBuildingObjState(BuildingObj_Base.EBuildingObjState.Work);
            }
        }
    }
}
