/*
 * Fills the selection panel of a factory head icon with the equipment icon and experience bar from
 * that icon's equipment data. It also decides whether to show a bubble that opens the research
 * view when clicked. Show and Hide only switch a state flag, so Show does its work once until Hide
 * is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIHeadIconSelect_Factory : UIPrefab
{
    public Image m_equipmentIcon;
    public Slider m_equipmentExp;
    public UIBubble m_bubbleObj;

    private EFactoryHeadState m_selfState;
    private UIBuildingHeadIcon_Resources m_headIcon;

    public void Show(UIBuildingHeadIcon_Resources factory)
    {
        m_headIcon = factory;
        // The head icon is stored even when the call returns early because the panel is already
        // showing.
        if (m_headIcon == null || m_selfState == EFactoryHeadState.Show)
        {
            return;
        }
        m_selfState = EFactoryHeadState.Show;

        // text、image
        if (m_headIcon.m_equipmentData != null)
        {
            TT2Helper.LoadSprite(m_equipmentIcon, TT2Helper.GetPrefabIcon(m_headIcon.m_equipmentData.m_equipmentId));
            TT2Helper.SetValue(m_equipmentExp, m_headIcon.m_equipmentData.ExpSlider);
        }

        // show bubble
        if (TT2ControlCenter.Instance.m_mapData.FactoryCantSatisfyBusinessman(2, m_headIcon.m_factoryBuilding)
            && UIBuildingHeadIcon_Resources.m_clickNoShowBubbleTimes < 0)
        {
            // The bubble needs both the factory check and a negative shared counter. Starting from
            // 0, the first Show hides the bubble and moves the counter to -1; the next qualifying
            // Show displays it and returns the counter to 0. So the bubble appears at most on
            // every other Show.
            m_bubbleObj.Show(() => OnClickBubble());
            UIBuildingHeadIcon_Resources.m_clickNoShowBubbleTimes++;
        }
        else
        {
            m_bubbleObj.HideForce();
            if (UIBuildingHeadIcon_Resources.m_clickNoShowBubbleTimes >= 0)
            {
                UIBuildingHeadIcon_Resources.m_clickNoShowBubbleTimes--;
            }
        }
    }

    public void Hide()
    {
        if (m_selfState != EFactoryHeadState.Show)
        {
            return;
        }
        m_selfState = EFactoryHeadState.Hide;
    }

    /// <summary>
    /// Ignored while teaching; otherwise the selection is cancelled and research opens for this
    /// icon's equipment.
    /// </summary>
    private void OnClickBubble()
    {
        if (TT2ControlCenter.Instance.m_teacherMgr.IsTeaching)
        {
            return;
        }
        TT2ControlCenter.Instance.CancelSelectBuilding();
        GameSystem.EventMgr.TriggerEvent(new ShowResearch_HandlerEventArgs(m_headIcon.m_equipmentData));
    }
}
