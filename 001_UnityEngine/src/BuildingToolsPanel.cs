/*
 * Shows a tools panel for one selected building, with a repair button that only acts on skill
 * buildings and a close button that clears the building selection. Show records the building and
 * turns on raycast blocking on the canvas group; hiding turns it off again, so the panel takes
 * input only while it is shown. The repair handler reads the building stored by the latest Show,
 * so Show has to run before the button can do anything useful.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuildingToolsPanel : UIAnimation, IInitSelf
{
    private BuildingData_Base m_buildingData;
    public CanvasGroup m_canvasGroup;
    public UIButtonListenEnoughMoney m_repairBtn;
    public UIItem m_repairItem;
    public Button m_closeBtn;
    public Text m_name;
    /// <summary>
    /// Returning true makes UIAnimation replay the show animation on every Show, even when the
    /// panel is already showing.
    /// </summary>
    public override bool ShowReplayAnim
    {
        get
        {
            return true;
        }
    }

    protected override void OnAwaked()
    {
        if (m_repairBtn)
        {
            m_repairBtn.AddListener(() =>
            {
                // Buildings of any other type are ignored by the repair button.
                if (m_buildingData.m_BUILDING_DATA.m_type == EBuildingType.Skill)
                {
                    BuildingData_Skill building = m_buildingData as BuildingData_Skill;
                    // The two entries of REPAIR_ITEM are passed in order to ReduceItem. Because of
                    // the short-circuit, ReduceItem is never called unless the array has exactly
                    // two entries; any other length is reported as not enough resources.
                    if (
                        building.m_BUILDING_DATA.m_SKILL_BUILDING.REPAIR_ITEM.Length == 2 &&
                        Singleton<GameSaver>.Instance.Recoder.m_bag.ReduceItem(building.m_BUILDING_DATA.m_SKILL_BUILDING.REPAIR_ITEM[0],
                                                                               building.m_BUILDING_DATA.m_SKILL_BUILDING.REPAIR_ITEM[1])
                    )
                    {
                        // If Repair fails, the deducted items are given back.
                        if (building.Repair())
                        {
                            Debugger.Log("[wei]技能建筑解锁成功,开始修复");
                            // After a successful repair, workers are signed to work and the
                            // selection is cleared.
                            TT2ControlCenter.Instance.PeopleSignWork();
                            TT2ControlCenter.Instance.CancelSelectBuilding();
                        }
                        else
                        {
                            Singleton<GameSaver>.Instance.AddItem(building.m_BUILDING_DATA.m_SKILL_BUILDING.REPAIR_ITEM[0], building.m_BUILDING_DATA.m_SKILL_BUILDING.REPAIR_ITEM[1]);
                            Debugger.Log("[wei]修复失败");
                        }
                    }
                    else
                    {
                        Debugger.Log("[wei]修复失败,资源不足");
                    }
                }
            });
        }

        if (m_closeBtn)
        {
            m_closeBtn.onClick.AddListener(() =>
            {
                TT2ControlCenter.Instance.CancelSelectBuilding();
            });
        }
    }

    public void InitSelf()
    {
        Hide(null);
    }

    public void Show(BuildingData_Base building)
    {
        base.Show(null);
        SelectBuilding(building);
        // Raycast blocking is switched on only after the show call and the selection have been
        // made.
        m_canvasGroup.blocksRaycasts = true;
    }

    protected override void OnHided(IEvent evt)
    {
        base.OnHided(evt);
        m_canvasGroup.blocksRaycasts = false;
    }

    void SelectBuilding(BuildingData_Base building)
    {
        m_buildingData = building;
    }
}
