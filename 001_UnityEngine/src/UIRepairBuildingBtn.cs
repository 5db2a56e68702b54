/*
 * Repair button for the selected skill building. SelectBuilding stores the building and moves the
 * button far off-screen unless it is a repairable skill building. In that case the button goes
 * back to its starting spot and shows the cost from the two-element REPAIR_ITEM pair. The click
 * handler registered in Awake takes that cost from the bag and calls Repair. On success it assigns
 * people to work and clears the selection; on a failed repair it returns the items. CancelSelect
 * only clears the stored building, so a later click shows a no-building tip.
 */
using UnityEngine;

public class UIRepairBuildingBtn : MonoBehaviour
{
    public UIButtonListenEnoughMoney m_repairBtn;
    BuildingData_Base m_buildingData;
    Vector3 m_startlocalPos;

    private void Awake()
    {
        // The starting position is kept because hiding moves the button far below the view, and
        // showing restores it.
        m_startlocalPos = transform.localPosition;
        if (m_repairBtn)
        {
            m_repairBtn.AddListener(() =>
            {
                // Reached after CancelSelect or before any selection.
                if (m_buildingData == null)
                {
                    TT2Helper.ShowTips("未选择建筑");
                    return;
                }
                if (m_buildingData.m_BUILDING_DATA.m_type == EBuildingType.Skill)
                {
                    BuildingData_Skill skill = m_buildingData as BuildingData_Skill;
                    // Only a two-element pair is used; any other length makes the click do
                    // nothing.
                    if (skill.m_BUILDING_DATA.m_SKILL_BUILDING.REPAIR_ITEM.Length == 2)
                    {
                        // Items are taken before Repair runs, and a failed repair gives them back.
                        if(Singleton<GameSaver>.Instance.Recoder.m_bag.ReduceItem(skill.m_BUILDING_DATA.m_SKILL_BUILDING.REPAIR_ITEM[0], skill.m_BUILDING_DATA.m_SKILL_BUILDING.REPAIR_ITEM[1]))
                        {
                            if (skill.Repair())
                            {
                                Debugger.Log("[dev]技能建筑解锁成功,开始修复");
                                // On success the building is repaired, people are signed to work
                                // and the selection is cleared.
                                TT2ControlCenter.Instance.PeopleSignWork();
                                TT2ControlCenter.Instance.CancelSelectBuilding();
                            }
                            else
                            {
                                Singleton<GameSaver>.Instance.AddItem(skill.m_BUILDING_DATA.m_SKILL_BUILDING.REPAIR_ITEM[0], skill.m_BUILDING_DATA.m_SKILL_BUILDING.REPAIR_ITEM[1]);
                                Debugger.Log("[dev]修复失败");
                            }
                        }
                        else
                        {
                            Debugger.Log("[dev]修复失败,资源不足");
                        }

                    }
                }
            });
        }
    }

    public void SelectBuilding(BuildingData_Base building)
    {
        m_buildingData = building;
        // Expects a non-null building, since its data is read here; a missing button or a
        // non-skill building hides it.
        if (m_repairBtn == null || m_buildingData.m_BUILDING_DATA.m_type != EBuildingType.Skill)
        {
            // Hidden by moving it to y = -100000 rather than deactivating it, so the object stays
            // active.
            transform.localPosition = new Vector3(0, -100000, 0);
            return;
        }

        BuildingData_Skill skill = m_buildingData as BuildingData_Skill;
        if (!skill.CanRepair)
        {
            transform.localPosition = new Vector3(0, -100000, 0);
            return;
        }

        transform.localPosition = m_startlocalPos;
        // The cost label is refreshed only for a two-element pair; otherwise the previous cost
        // stays shown.
        if (skill.m_BUILDING_DATA.m_SKILL_BUILDING.REPAIR_ITEM.Length == 2) 
        {
            ItemData item = new ItemData(skill.m_BUILDING_DATA.m_SKILL_BUILDING.REPAIR_ITEM[0], skill.m_BUILDING_DATA.m_SKILL_BUILDING.REPAIR_ITEM[1]);
            m_repairBtn.SetMoney(item);
        }
    }

    /// <summary>
    /// Only the selection is cleared; the button keeps its current position.
    /// </summary>
    public void CancelSelect()
    {
        m_buildingData = null;
    }
}
