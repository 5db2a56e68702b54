/*
 * Drives the head icon above a skill building from the building's state machine. OnSetData must
 * run first, because it caches the skill building and its repair state, which OnUpdate and the
 * click handler read every time. Each frame, OnUpdate picks which timer text shows, grays the icon
 * while cooling, and fills the slider and texts for the current state. A click either asks to
 * repair a locked building with items, starts the skill, or offers to end cooling with diamonds.
 * When the icon is selected, a click opens the briefcase popout instead.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UIBuildingHeadIcon_Skill : UIBuildingHeadIcon
{
    public Material m_grayMaterial;
    public Text m_time;
    public Text m_cdTime;
    public Slider m_timeSlider;
    public GameObject m_normalObj;
    public GameObject m_onSelectObj;

    private BuildingData_Skill m_skillBuilding;
    /// <summary>
    /// Cached in OnSetData so the repair progress can be read each frame without looking the state
    /// up again.
    /// </summary>
    private SkillBuildingState_Repair repairState;

    public override EBuildingType BuildingType
    {
        get
        {
            return EBuildingType.Skill;
        }
    }

    protected override void OnUpdate()
    {
        ESkillBuildingState state = m_skillBuilding.m_stateMgr.State;

        // m_time shows only while Normal or SkillOpening, and m_cdTime only while repairing or
        // cooling, so in Lock both are hidden.
        TT2Helper.SetGameObjectActive(m_time, state == ESkillBuildingState.Normal || state == ESkillBuildingState.SkillOpening);
        TT2Helper.SetGameObjectActive(m_cdTime, state == ESkillBuildingState.Repair || state == ESkillBuildingState.SkillCooling);

        if (state == ESkillBuildingState.SkillCooling)
        {
            // Materials are compared by name and assigned only when they differ, so the icon is
            // not reassigned every frame.
            if (m_icon.material.name != m_grayMaterial.name)
            {
                m_icon.material = m_grayMaterial;
            }
        }
        else
        {
            if (m_icon.material.name == m_grayMaterial.name)
            {
                m_icon.material = null;
            }
        }

        switch (state)
        {
            // Lock clears both texts and empties the slider, while Normal clears them and fills
            // it.
            case ESkillBuildingState.Lock:
                {
                    m_time.text = string.Empty;
                    m_cdTime.text = string.Empty;
                    m_timeSlider.value = 0;
                }
                break;

            case ESkillBuildingState.Repair:
                {
                    m_time.text = string.Empty;
                    // The remaining repair time goes to m_cdTime, the text made visible for Repair
                    // above.
                    m_cdTime.text = string.Format("{0}", TimeHelper.TimeToString((int)m_skillBuilding.GetRepairLeftSeconds()));
                    m_timeSlider.value = repairState.m_repairProgress;
                }
                break;

            case ESkillBuildingState.Normal:
                {
                    m_time.text = string.Empty;
                    m_cdTime.text = string.Empty;
                    m_timeSlider.value = 1;
                }
                break;

            case ESkillBuildingState.SkillOpening:
                {
                    // The remaining time is DURATION minus the value from GetSkillDuration, and
                    // the slider shows it as a fraction. For example, DURATION 10 and 4 give a
                    // text of 6 seconds and a slider of 0.6.
                    float duration = m_skillBuilding.GetSkillDuration();
                    int globalDuration = m_skillBuilding.m_BUILDING_DATA.m_SKILL.DURATION;
                    m_time.text = string.Format("{0}", TimeHelper.TimeToString((int)(globalDuration - duration)));
                    m_cdTime.text = string.Empty;
                    m_timeSlider.value = (globalDuration - duration) / globalDuration;

                    if (m_useSkillAnimClip != null)
                    {
                        // The skill clip starts only when the jump animation is idle and not
                        // already on that clip, so it is not restarted every frame.
                        if (!m_jumpAnim.isPlaying && !m_jumpAnim.clip.name.Equals(m_useSkillAnimClip.name))
                        {
                            TT2Helper.PlayAnim(m_jumpAnim, m_useSkillAnimClip, true, true);
                        }
                    }
                }
                break;

            case ESkillBuildingState.SkillCooling:
                {
                    SkillBuildingState_SkillCooling coolingState = m_skillBuilding.m_stateMgr.GetState(ESkillBuildingState.SkillCooling) as SkillBuildingState_SkillCooling;
                    m_time.text = string.Empty;
                    m_cdTime.text = TimeHelper.TimeToString((int)(coolingState.LeftTime));
                    m_timeSlider.value = coolingState.Progress;

                    if (m_useSkillAnimClip != null)
                    {
                        // Stopping the skill animation also resets the scale, rotation and alpha
                        // it may have left, so the icon is back at rest while cooling.
                        if (m_jumpAnim.isPlaying)
                        {
                            TT2Helper.StopAnim(m_jumpAnim);
                            m_jumpAnim.transform.localScale = Vector3.one;
                            m_jumpAnim.transform.localRotation = Quaternion.Euler(Vector3.zero);
                            m_icon.transform.localScale = Vector3.one;
                            CanvasGroup group = m_icon.GetComponent<CanvasGroup>();
                            if(group != null)
                            {
                                group.alpha = 1;
                            }
                        }
                    }
                }
                break;
        }
    }

    protected override void OnSetData(BuildingData_Base buildingData)
    {
        m_skillBuilding = buildingData as BuildingData_Skill;
        repairState = m_skillBuilding.m_stateMgr.GetState(ESkillBuildingState.Repair) as SkillBuildingState_Repair;
    }

    protected override void OnSwitchState(EBuildingHeadIconState state, BuildingData_Base selectBuilding = null)
    {
        // Every state change plays the jump clip once and reloads the icon. A locked building
        // always shows the normal frame, even when selected.
        TT2Helper.PlayAnim(m_jumpAnim, m_jumpAnimClip, true, false);
        UpdateIcon();
        if (m_skillBuilding.m_stateMgr.State == ESkillBuildingState.Lock)
        {
            TT2Helper.SetGameObjectActive(m_normalObj, true);
            TT2Helper.SetGameObjectActive(m_onSelectObj, false);
        }
        else
        {
            TT2Helper.SetGameObjectActive(m_normalObj, (m_iconState == EBuildingHeadIconState.normal));
            TT2Helper.SetGameObjectActive(m_onSelectObj, (m_iconState == EBuildingHeadIconState.select));
        }
    }

    protected override void OnPointerClick_Inherit(PointerEventData eventData)
    {
        if(m_buildingData == null)
        {
            return;
        }
        // Normal-state clicks act by building state; Repair and SkillOpening ignore the click.
        if(m_iconState == EBuildingHeadIconState.normal)
        {
            switch(m_skillBuilding.m_stateMgr.State)
            {
                case ESkillBuildingState.Repair:
                case ESkillBuildingState.SkillOpening:
                    return;

                case ESkillBuildingState.Lock:
                    {
                        // REPAIR_ITEM is read as an item id and a count, so any other length
                        // leaves the click unanswered.
                        if(m_skillBuilding.m_BUILDING_DATA.m_SKILL_BUILDING.REPAIR_ITEM.Length != 2)
                        {
                            return;
                        }
                        TT2ControlCenter.Instance.CancelSelectBuilding();
                        var item = new ItemData(m_skillBuilding.m_BUILDING_DATA.m_SKILL_BUILDING.REPAIR_ITEM[0], m_skillBuilding.m_BUILDING_DATA.m_SKILL_BUILDING.REPAIR_ITEM[1]);
                        GameSystem.EventMgr.TriggerEvent(new ShowAskDialog_HandlerEventArgs(new ShowAskDialog_HandlerEventArgs.DialogData { m_content = string.Format("是否使用{0}{1}修复{2}", item.m_count, item.m_name, m_skillBuilding.m_BUILDING_DATA.m_prefabName) }, true, () =>
                        {
                            // The confirm callback checks CanRepair again and takes the items from
                            // the bag before repairing. On success the people are sent to work and
                            // the selection is cleared.
                            if (m_skillBuilding.CanRepair && Singleton<GameSaver>.Instance.Recoder.m_bag.ReduceItem(item))
                            {
                                GameSystem.EventMgr.TriggerEvent(new ReduceItem_HandlerEventArgs(m_skillBuilding.m_pos, new ItemData(item.m_id, item.m_count)));
                                if(m_skillBuilding.Repair())
                                {
                                    Debugger.Log("[dev]技能建筑解锁成功,开始修复");
                                    TT2ControlCenter.Instance.PeopleSignWork();
                                    TT2ControlCenter.Instance.CancelSelectBuilding();
                                    return true;
                                }
                                Debugger.Log("[dev]修复失败");
                            }
                            else
                            {
                                Debugger.Log("[dev]修复失败,资源不足");
                            }
                            return false;
                        }));
                    }
                    
                    break;

                case ESkillBuildingState.Normal:
                    {
                        // The icon only raises SkillStart; starting the skill is left to that
                        // event's handlers.
                        GameSystem.EventMgr.TriggerEvent(new SkillStart_HandlerEventArgs(m_skillBuilding));
                    }
                    break;

                case ESkillBuildingState.SkillCooling:
                    {
                        SkillBuildingState_SkillCooling coolingState = m_skillBuilding.m_stateMgr.GetState(ESkillBuildingState.SkillCooling) as SkillBuildingState_SkillCooling;
                        // The diamond price rounds up the remaining cooling time divided by a
                        // configured value. For example, 125 seconds left and a value of 60 give
                        // 2.08, so 3 diamonds. The price is fixed when the dialog opens.
                        int diamondCount = Mathf.CeilToInt(coolingState.LeftTime / (float)DICT_SERVER_CONSTANT.Para[7003].VALUE1);
                        GameSystem.EventMgr.TriggerEvent(new ShowAskDialog_HandlerEventArgs(new ShowAskDialog_HandlerEventArgs.DialogData { m_content = string.Format("需要等待{0}可再次使用技能,可使用{1}钻石直接冷却", TimeHelper.TimeToString(coolingState.LeftTime), diamondCount) }, true, () =>
                        {
                            // The state may have changed while the dialog was open, so it is
                            // checked again before any diamonds are taken.
                            if(m_skillBuilding.m_stateMgr.State != ESkillBuildingState.SkillCooling)
                            {
                                TT2Helper.ShowTips("不是冷却状态");
                                return true;
                            }
                            if (Singleton<GameSaver>.Instance.Recoder.m_bag.ReduceItem(220003, diamondCount))
                            {
                                GameSystem.EventMgr.TriggerEvent(new ReduceItem_HandlerEventArgs(m_skillBuilding.m_pos, new ItemData(EItemId.crystal, diamondCount)));
                                // Setting the cooling end time to the current timestamp is how the
                                // cooldown is skipped.
                                coolingState.m_endCoolingTimeStamp = TimeHelper.GetTimeStamp();
                                return true;
                            }
                            else
                            {
                                TT2Helper.ShowTips("钻石不足");
                            }
                            return false;
                        }));
                    }
                    break;
            }
        }
        // A selected icon opens the briefcase popout instead, except while teaching.
        if(m_iconState == EBuildingHeadIconState.select)
        {
            if(TT2ControlCenter.Instance.m_teacherMgr.IsTeaching)
            {
                return;
            }
            TT2ControlCenter.Instance.CancelSelectBuilding();
            GameSystem.EventMgr.TriggerEvent(new ShowPopout_HandlerEventArgs(EPopoutType.Briefcase));
        }
    }
    public override void NormalUpdateInfo()
    {
        UpdateIcon();
    }

    /// <summary>
    /// Locked and repairing buildings show a hammer; usable ones show the skill's own icon and
    /// atlas.
    /// </summary>
    private void UpdateIcon()
    {
        switch (m_skillBuilding.m_stateMgr.State)
        {
            case ESkillBuildingState.Lock:
            case ESkillBuildingState.Repair:
                TT2Helper.LoadSprite(m_icon, EIconType.Icon_Hammer, EAtlasType.Function);
                break;

            case ESkillBuildingState.Normal:
            case ESkillBuildingState.SkillOpening:
            case ESkillBuildingState.SkillCooling:
                TT2Helper.LoadSprite(m_icon, m_skillBuilding.m_BUILDING_DATA.m_SKILL.ICON, m_skillBuilding.m_BUILDING_DATA.m_SKILL.ATLAS);
                break;
        }
    }
}
