/*
 * Head icon for house buildings. It shows the house's people count and stays hidden except while
 * selected.
 */
using UnityEngine.UI;

public class UIBuildingHeadIcon_House : UIBuildingHeadIcon
{
    public Text m_peopleCount;

    private BuildingData_House m_houseData;
    public override EBuildingType BuildingType
    {
        get
        {
            return EBuildingType.House;
        }
    }

    protected override void OnSetData(BuildingData_Base buildingData)
    {
        m_houseData = buildingData as BuildingData_House;
        m_peopleCount.SetText(m_houseData.PeopleCount);
    }
    protected override void OnSwitchState(EBuildingHeadIconState state, BuildingData_Base selectBuilding = null)
    {
        // Reads the base class's m_iconState. Only in the select state does it show m_obj, play
        // the jump clip and load the people sprite.
        m_obj.SetGameObjectActive(m_iconState == EBuildingHeadIconState.select);
        if (m_iconState != EBuildingHeadIconState.select)
            return;
        m_jumpAnim.PlayAnim(m_jumpAnimClip);
        m_icon.LoadSprite(EIconType.Icon_People, EAtlasType.Buff);
    }
}
