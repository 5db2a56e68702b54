/*
 * Floating label that shows a building's last combination count and follows the building's count
 * transform.
 */
using UnityEngine.UI;
using UnityEngine;

public class UICombinationCount : UIFollow3DBase
{
    public Text m_countTx;

    public BuildingObj_Base m_buildingObj;

    public void SetData(BuildingObj_Base building)
    {
        m_buildingObj = building;
        TT2Helper.SetText(m_countTx, building.m_buildingData.m_lastCombinationCount);
        SetTf(building.m_combinateCountTf);
    }
}
