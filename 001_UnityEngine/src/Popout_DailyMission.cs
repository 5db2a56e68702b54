/*
 * Shows today's daily mission: its conditions and rewards in two grids, a live countdown to
 * expiry, and a complete button. On show it reads the mission from the saved recorder, builds both
 * grids and sets the button's state and material. The button claims the rewards through the
 * recorder, flies each reward icon into the UI, and hides the popout once the mission is marked
 * complete.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Popout_DailyMission : PopoutBase
{
    public Text m_remainTime;

    public TT2Grid m_grid;
    public TT2Grid m_rewardGrid;

    /// <summary>
    /// Reward items created on the latest show. The complete handler reads their icon positions and
    /// item data for the fly effect.
    /// </summary>
    List<UIItem> m_rewardItems;

    public Button m_completeBtn;

    public Material m_grayMaterial;

    /// <summary>
    /// Graphics that get m_grayMaterial while the mission cannot be completed yet.
    /// </summary>
    public List<Graphic> m_graphics = new List<Graphic>();

    ObjDailyMissionData m_data;

    protected override void OnAwaked()
    {
        if (m_completeBtn)
        {
            m_completeBtn.onClick.AddListener(() =>
            {
                // The result's m_res flag only decides whether icons fly. Hiding depends on the
                // mission's own m_isComplete, which is checked separately afterwards.
                CompleteDailyMissionRes res = Singleton<GameSaver>.Instance.Recoder.m_dailyMission.CompleteMission();
                if (res.m_res)
                {
                    foreach (var item in m_rewardItems)
                    {
                        GameSystem.EventMgr.TriggerEvent(new UIItemFly_HandlerEventArgs(item.m_icon.transform.position, null, item.m_data, EAddItemType.ui));
                        // The harvest sound plays once per reward item.
                        UnitySingleton<AudioClipManager>.Instance.PlayAudio(AudioClipScene.Harvest);
                    }
                }
                if (Singleton<GameSaver>.Instance.Recoder.m_dailyMission.m_mission != null && Singleton<GameSaver>.Instance.Recoder.m_dailyMission.m_mission.m_isComplete)
                {
                    Hide();
                }
            });
        }
    }

    void Update()
    {
        if (m_data != null && !m_data.m_isComplete)
        {
            // Remaining time is the expiry timestamp minus the current timestamp. It is recomputed
            // every frame while the mission is unfinished.
            TT2Helper.SetText(m_remainTime, TimeHelper.TimeToString(m_data.m_outOfDateTimeStamp - TimeHelper.GetTimeStamp()));
        }
    }

    protected override void OnShowed(IEvent evt)
    {
        base.OnShowed(evt);

        m_data = Singleton<GameSaver>.Instance.Recoder.m_dailyMission.m_mission;

        if (m_data == null)
        {
            // With no mission saved, a tip is shown and the popout hides before either grid is
            // built.
            TT2Helper.ShowTips("每日任务为空");
            Hide();
            return;
        }

        m_grid.CreateChildren<UIDailyMissionItem>(m_data.m_conditions);
        m_rewardItems = m_rewardGrid.CreateChildren<UIItem>(m_data.m_reward);

        if (m_completeBtn)
        {
            // Graphics are matched by material name. When the mission can be completed, any
            // graphic using the grey material is set back to null. Otherwise every graphic that is
            // not already grey gets m_grayMaterial.
            m_completeBtn.interactable = m_data.m_canComplete;
            if (m_data.m_canComplete)
            {
                foreach (var item in m_graphics)
                {
                    if(item.material.name == m_grayMaterial.name)
                    {
                        item.material = null;
                    }
                }
            }
            else
            {
                if (m_completeBtn.interactable)
                {
                    foreach (var item in m_graphics)
                    {
                        if (item.material.name == m_grayMaterial.name)
                        {
                            item.material = null;
                        }
                    }
                }
                else
                {
                    foreach (var item in m_graphics)
                    {
                        if (item.material.name != m_grayMaterial.name)
                        {
                            item.material = m_grayMaterial;
                        }
                    }
                }
            }
        }
    }
}
