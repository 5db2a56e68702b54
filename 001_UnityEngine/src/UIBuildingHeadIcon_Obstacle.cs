/*
 * Head icon for a wasteland obstacle that is being dug. Each update it hides itself while the
 * obstacle is locked, and otherwise shows the remaining time and the dig progress. Clicking it
 * offers to finish the dig immediately for diamonds, which fires the reduce-item and dig-finish
 * events and unlocks the cell.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIBuildingHeadIcon_Obstacle : UIBuildingHeadIcon
{
    public Text m_time;
    public Slider m_digSlider;

    private BuildingData_Wasteland m_wastelandBuilding;
    public override EBuildingType BuildingType
    {
        get
        {
            return EBuildingType.Wasteland;
        }
    }

    protected override void OnUpdate()
    {
        // A locked obstacle has no dig to show, so the whole icon is hidden.
        if (m_wastelandBuilding.m_obsIsLock)
        {
            m_obj.SetGameObjectActive(false);
            return;
        }
        m_obj.SetGameObjectActive(true);

        //更新时间
        if (m_time && m_time.gameObject.activeSelf)
        {
            m_time.SetText(TimeHelper.TimeToString(m_wastelandBuilding.LeftTime));
        }
        //更新进度
        if (m_obj.activeSelf)
        {
            // Progress is written only in the normal and select states.
            switch (m_iconState)
            {
                case EBuildingHeadIconState.normal:
                case EBuildingHeadIconState.select:
                    m_digSlider.value = m_wastelandBuilding.ProgressBar;
                    break;
            }
        }
    }

    protected override void OnSetData(BuildingData_Base buildingData)
    {
        m_wastelandBuilding = m_buildingData as BuildingData_Wasteland;
        m_icon.LoadSprite(EIconType.Icon_Shovel_1, EAtlasType.Function);
    }

    protected override void OnSwitchState(EBuildingHeadIconState state, BuildingData_Base selectBuilding = null)
    {
        m_jumpAnim.PlayAnim(null, true, false);
        switch (m_iconState)
        {
            case EBuildingHeadIconState.normal:
            case EBuildingHeadIconState.select:
                if (m_time)
                {
                    m_time.gameObject.SetGameObjectActive(true);
                }
                break;
        }
    }

    protected override void OnPointerClick_Inherit(PointerEventData eventData)
    {
        // The diamond cost is the remaining time divided by a constant's VALUE1, rounded up.
        // Example: LeftTime 125 and VALUE1 60 give 2.08, which becomes 3.
        int diamondCount = Mathf.CeilToInt((float)(m_wastelandBuilding.LeftTime / DICT_SERVER_CONSTANT.Para[7003].VALUE1));
        GameSystem.EventMgr.TriggerEvent(new ShowAskDialog_HandlerEventArgs(new ShowAskDialog_HandlerEventArgs.DialogData
        {
            m_content = string.Format("是否使用{0}钻石立即完成", diamondCount)
        }, true, () =>
        {
            // Checked inside the callback, because the dig may finish while the dialog is open.
            if (m_wastelandBuilding.m_digFinish)
            {
                TT2Helper.ShowTips("已解锁");
                return false;
            }
            // Events fire only after the bag deduction succeeds. The reduce event shows the loss
            // at this cell, and then the dig finishes and the cell is unlocked.
            if (Singleton<GameSaver>.Instance.Recoder.m_bag.ReduceItem(220003, diamondCount))
            {
                GameSystem.EventMgr.TriggerEvent(new ReduceItem_HandlerEventArgs(m_buildingData.m_pos, new ItemData(EItemId.crystal, diamondCount)));
                GameSystem.EventMgr.TriggerEvent(new DigFinish_HandlerEventArgs(m_wastelandBuilding));
                UnitySingleton<GameDataManager>.Instance.OnUnlockCell(m_buildingData.m_pos, true);
                return true;
            }
            else
            {
                TT2Helper.ShowTips("钻石不足");
                return false;
            }
        }));
    }
}
