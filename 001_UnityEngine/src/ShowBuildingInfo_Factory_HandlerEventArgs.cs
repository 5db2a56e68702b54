/*
 * Requests a building info popout whose popout type the caller picks, carrying the building's
 * data.
 */
using UnityEngine;

    public class ShowBuildingInfo_Factory_HandlerEventArgs : ShowPopout_HandlerEventArgs
    {
        public BuildingData_Base m_buildingData;
        public ShowBuildingInfo_Factory_HandlerEventArgs(BuildingData_Base buildingData,EPopoutType type) : base(type)
        {
        m_buildingData = buildingData;
        }
    }
