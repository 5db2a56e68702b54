/*
 * Fills a building-detail popout from the building data in the show event. It shows only the rows
 * that fit the selected building's type and, for skill buildings, its current state. OnShowed
 * stores the data in m_buildingData and casts it once to the house, factory or skill subtype that
 * matches the type field, and each row block then reads that cast value. The work-place button set
 * up in OnAwaked reads the same stored field later, so it does nothing before the first show. Each
 * row is tested for presence, toggled active, and filled with text or an icon only while active.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Popout_BuildingInfo : UIAnimation
{
    public Image m_icon;

    public Text m_nameTx;
    public Text m_levelTx;

    public Button m_cancelBtn;

    public CanvasGroup m_canvasGroup;

    /// <summary>
    /// Optional label-and-icon rows. Any of them may be left unassigned, because OnShowed tests
    /// each one before touching it.
    /// </summary>
    public UIBuildingInfoItem m_buildingInfo;
    public UIBuildingInfoItem m_combination;
    public UIBuildingInfoItem m_allPeople;
    public UIBuildingInfoItem m_workPeople;
    public UIBuildingInfoItem m_idlePeople;
    public UIBuildingInfoItem m_post;
    public UIBuildingInfoItem m_work;
    public UIBuildingInfoItem m_production;
    public UIBuildingInfoItem m_storage;
    public UIBuildingInfoItem m_skill;
    public UIBuildingInfoItem m_skillToFactory;
    public UIBuildingInfoItem m_range;
    public UIBuildingInfoItem m_skillTime;
    public UIBuildingInfoItem m_skillCoolTime;

    /// <summary>
    /// Toggles m_workPlaceObj, a grid that lists where this house's residents work, grouped by
    /// profession name.
    /// </summary>
    public Button m_showWorkPlaceBtn;
    public GameObject m_workPlaceObj;
    public TT2Grid m_workPlaceGrid;

    /// <summary>
    /// Replaced on every show from the event args. It stays null until the first show, which the
    /// work-place button handler checks for.
    /// </summary>
    BuildingData_Base m_buildingData;

    protected override void OnAwaked()
    {
        if (m_showWorkPlaceBtn)
        {
            // The list is rebuilt from current house data each time it opens and is not cached, so
            // it reflects the residents at the moment of the click.
            m_showWorkPlaceBtn.onClick.AddListener(() =>
            {
                if (m_buildingData == null)
                {
                    return;
                }
                // Only houses have residents with work places, so clicks on any other building
                // type are ignored.
                if (m_buildingData.m_BUILDING_DATA.m_type != EBuildingType.House)
                {
                    return;
                }
                // A second click while the list is open only closes it.
                if (m_workPlaceObj.activeSelf)
                {
                    TT2Helper.SetGameObjectActive(m_workPlaceObj, false);
                }
                else
                {
                    BuildingData_House house = m_buildingData as BuildingData_House;
                    List<PeopleWorkData> workPeopleList = new List<PeopleWorkData>();
                    if (house.m_housePeople != null)
                    {
                        foreach (var item in house.m_housePeople.m_workPlaces)
                        {
                            // Work places are merged by profession name in order of first
                            // appearance. For example, entries A with 2 people, B with 3 and A
                            // with 1 give A with 3 added and B with 3 added. The prefab id kept
                            // for each name comes from its first entry.
                            PeopleWorkData d = workPeopleList.Find((PeopleWorkData x) => { return x.m_place.Equals(item.m_building.m_BUILDING_DATA.m_professionalName); });
                            if (d == null)
                            {
                                d = new PeopleWorkData(EPeopleWorkPlaceType.work, item.m_building.m_BUILDING_DATA.m_professionalName) { m_prefabId = item.m_building.m_BUILDING_DATA.m_prefabId };
                                workPeopleList.Add(d);
                            }
                            d.m_count += item.m_peopleCount;
                        }
                    }
                    TT2Helper.SetGameObjectActive(m_workPlaceObj, true);
                    m_workPlaceGrid.CreateChildren(workPeopleList);
                }
            });
        }
        if (m_cancelBtn)
        {
            m_cancelBtn.onClick.AddListener(() =>
            {
                // Deselects the building through the control center. This handler never calls Hide
                // itself.
                TT2ControlCenter.Instance.CancelSelectBuilding();
            });
        }
    }

    protected override void OnShowed(IEvent evt)
    {
        base.OnShowed(evt);
        // The work-place list starts closed on every show, even if it was left open last time.
        TT2Helper.SetGameObjectActive(m_workPlaceObj, false);
        BuildingInfo_Args _args = evt as BuildingInfo_Args;
        m_buildingData = _args.m_buildingData;
        // A null building hides the popout before any row is touched, and raycast blocking is not
        // re-enabled on this path.
        if(m_buildingData == null)
        {
            Hide();
            return;
        }

        EBuildingType buildingType = this.m_buildingData.m_BUILDING_DATA.m_type;
        BuildingData_House house = null;
        BuildingData_Factory factory = null;
        BuildingData_Skill skill = null;
        // After this switch at most one of house, factory and skill is non-null, and only the one
        // whose type matches. Wasteland and any other type leave all three null. Every row below
        // tests buildingType before it reads the matching variable.
        switch (buildingType)
        {
            default:
                break;
            case EBuildingType.House:
                house = this.m_buildingData as BuildingData_House;
                break;
            case EBuildingType.Factory:
                factory = this.m_buildingData as BuildingData_Factory;
                break;
            case EBuildingType.Skill:
                skill = this.m_buildingData as BuildingData_Skill;
                break;
            case EBuildingType.Wasteland:
                break;
        }

        TT2Helper.LoadSprite(m_icon, TT2Helper.GetPrefabIcon(m_buildingData.m_BUILDING_DATA.m_prefabId));
        TT2Helper.SetText(m_nameTx, m_buildingData.m_BUILDING_DATA.m_prefabName);
        TT2Helper.SetText(m_levelTx, m_buildingData.m_BUILDING_DATA.m_level);

        if (m_buildingInfo)
        {
            bool m_buildingInfoActive = true;
            // Hidden for wasteland buildings and for skill buildings in any state other than
            // Normal, SkillCooling or SkillOpening. That same three-state rule gates every skill
            // row further down.
            if ((buildingType == EBuildingType.Skill && (skill.m_stateMgr.State != ESkillBuildingState.Normal && skill.m_stateMgr.State != ESkillBuildingState.SkillCooling && skill.m_stateMgr.State != ESkillBuildingState.SkillOpening)) || buildingType == EBuildingType.Wasteland)
            {
                m_buildingInfoActive = false;
            }
            TT2Helper.SetGameObjectActive(m_buildingInfo.gameObject, m_buildingInfoActive);
            if (m_buildingInfoActive)
            {
                TT2Helper.PrefabIcon _pIcon = TT2Helper.GetPrefabIcon(m_buildingData.m_BUILDING_DATA.m_prefabId);
                // The level text gets a '级' suffix, so level 4 shows as '4级', next to the
                // building's own prefab icon.
                m_buildingInfo.SetData(string.Format("{0}级", m_buildingData.m_BUILDING_DATA.m_level), _pIcon.m_iconAtlas, _pIcon.m_iconName);
            }
        }

        if (m_combination)
        {
            // Needs a non-skill building whose last combination count is at least 3. A count of 2
            // hides the row, and a count of 3 shows '3'.
            bool combinationActive = m_buildingData.m_BUILDING_DATA.m_type != EBuildingType.Skill && m_buildingData.m_lastCombinationCount >= 3;
            TT2Helper.SetGameObjectActive(m_combination.gameObject, combinationActive);
            if (combinationActive)
            {
                m_combination.SetData(m_buildingData.m_lastCombinationCount.ToString());
            }
        }

        if (m_allPeople)
        {
            // The three people rows (total, working, idle) appear only for houses and read the
            // house's own counters.
            bool allPeopleActive = buildingType == EBuildingType.House;
            TT2Helper.SetGameObjectActive(m_allPeople.gameObject, allPeopleActive);
            if (allPeopleActive)
            {
                m_allPeople.SetData(house.PeopleCount.ToString());
            }
        }

        if (m_workPeople)
        {
            bool workPeopleActive = buildingType == EBuildingType.House;
            TT2Helper.SetGameObjectActive(m_workPeople.gameObject, workPeopleActive);
            if (workPeopleActive)
            {
                m_workPeople.SetData(house.PeopleWorkCount.ToString());
            }
        }

        if (m_idlePeople)
        {
            bool idlePeopleActive = buildingType == EBuildingType.House;
            TT2Helper.SetGameObjectActive(m_idlePeople.gameObject, idlePeopleActive);
            if (idlePeopleActive)
            {
                m_idlePeople.SetData(house.PeopleIdleCount.ToString());
            }
        }

        if (m_post)
        {
            bool postActive = buildingType == EBuildingType.Factory;
            TT2Helper.SetGameObjectActive(m_post.gameObject, postActive);
            if (postActive)
            {
                // Shown as current over maximum workers, so 2 people in 5 slots gives '2/5'.
                m_post.SetData(string.Format("{0}/{1}", factory.m_workPeople.m_peopleCount, factory.m_workPeople.m_maxPeopleCount));
            }
        }

        if (m_work)
        {
            bool workActive = buildingType == EBuildingType.Factory;
            TT2Helper.SetGameObjectActive(m_work.gameObject, workActive);
            if (workActive)
            {
                // Period time is rounded to one decimal place and given a '秒' suffix, so 2.5 shows
                // as '2.5秒'.
                m_work.SetData(string.Format("{0}秒", factory.m_resProgress.PeriodTimeMax.ToString("f1")));
            }
        }

        if (m_production)
        {
            bool productionActive = buildingType == EBuildingType.Factory;
            TT2Helper.SetGameObjectActive(m_production.gameObject, productionActive);
            if (productionActive)
            {
                // Shows the output count with the icon of the produced item from the building's
                // production entry.
                m_production.SetData(factory.OutputCount.ToString(), factory.m_BUILDING_DATA.m_PRODUCTION.ATLAS, factory.m_BUILDING_DATA.m_PRODUCTION.ICON);
            }
        }

        if (m_storage)
        {
            bool storageActive = buildingType == EBuildingType.Factory;
            TT2Helper.SetGameObjectActive(m_storage.gameObject, storageActive);
            if (storageActive)
            {
                // Storage capacity is formatted through DoubleTool.ToStringUnit before display.
                m_storage.SetData(DoubleTool.ToStringUnit(factory.m_storageMax));
            }
        }

        if (m_skill)
        {
            // Skill rows are hidden for every non-skill building, and also for skill buildings
            // outside the three allowed states.
            bool skillActive = buildingType == EBuildingType.Skill;
            if (skillActive)
            {
                if (skill.m_stateMgr.State != ESkillBuildingState.Normal
                    && skill.m_stateMgr.State != ESkillBuildingState.SkillCooling
                    && skill.m_stateMgr.State != ESkillBuildingState.SkillOpening)
                {
                    skillActive = false;
                }
            }
            TT2Helper.SetGameObjectActive(m_skill.gameObject, skillActive);
            if (skillActive)
            {
                m_skill.SetData(skill.m_BUILDING_DATA.m_SKILL.NAME, skill.m_BUILDING_DATA.m_SKILL.ATLAS, skill.m_BUILDING_DATA.m_SKILL.ICON);
            }
        }

        if (m_skillToFactory)
        {
            // Visibility only: shown for skill buildings whose skill has a BUSINESSMAN_COUNT of
            // zero or less, under the same state rule. No text is set on it.
            bool skillToFactoryActive = buildingType == EBuildingType.Skill && skill.m_BUILDING_DATA.m_SKILL.BUSINESSMAN_COUNT <= 0;
            if (skillToFactoryActive)
            {
                if (skill.m_stateMgr.State != ESkillBuildingState.Normal
                    && skill.m_stateMgr.State != ESkillBuildingState.SkillCooling
                    && skill.m_stateMgr.State != ESkillBuildingState.SkillOpening)
                {
                    skillToFactoryActive = false;
                }
            }
            TT2Helper.SetGameObjectActive(m_skillToFactory.gameObject, skillToFactoryActive);
        }

        if (m_range)
        {
            // Needs a RANGE above 0. A range of 0 hides the row even when the state is allowed.
            bool rangeActive = buildingType == EBuildingType.Skill && skill.m_BUILDING_DATA.m_SKILL.RANGE > 0;
            if (rangeActive)
            {
                if (skill.m_stateMgr.State != ESkillBuildingState.Normal
                    && skill.m_stateMgr.State != ESkillBuildingState.SkillCooling
                    && skill.m_stateMgr.State != ESkillBuildingState.SkillOpening)
                {
                    rangeActive = false;
                }
            }
            TT2Helper.SetGameObjectActive(m_range.gameObject, rangeActive);
            if (rangeActive)
            {
                m_range.SetData(skill.m_BUILDING_DATA.m_SKILL.RANGE.ToString());
            }
        }

        if (m_skillTime)
        {
            bool skillTimeActive = buildingType == EBuildingType.Skill;
            if (skillTimeActive)
            {
                if (skill.m_stateMgr.State != ESkillBuildingState.Normal
                    && skill.m_stateMgr.State != ESkillBuildingState.SkillCooling
                    && skill.m_stateMgr.State != ESkillBuildingState.SkillOpening)
                {
                    skillTimeActive = false;
                }
            }
            TT2Helper.SetGameObjectActive(m_skillTime.gameObject, skillTimeActive);
            if (skillTimeActive)
            {
                // Duration and, below, cooling time are both formatted by
                // TimeHelper.TimeToString_Chinese.
                m_skillTime.SetData(TimeHelper.TimeToString_Chinese(skill.m_BUILDING_DATA.m_SKILL.DURATION));
            }
        }

        if (m_skillCoolTime)
        {
            bool skillCoolTimeActive = buildingType == EBuildingType.Skill;

            if (skillCoolTimeActive)
            {
                if (skill.m_stateMgr.State != ESkillBuildingState.Normal
                    && skill.m_stateMgr.State != ESkillBuildingState.SkillCooling
                    && skill.m_stateMgr.State != ESkillBuildingState.SkillOpening)
                {
                    skillCoolTimeActive = false;
                }
            }
            TT2Helper.SetGameObjectActive(m_skillCoolTime.gameObject, skillCoolTimeActive);
            if (skillCoolTimeActive)
            {
                m_skillCoolTime.SetData(TimeHelper.TimeToString_Chinese(skill.m_BUILDING_DATA.m_SKILL.COOLING));
            }
        }

        // Turned on only after every row is filled. OnHided turns it off again, so the hidden
        // popout's canvas group stops receiving raycasts.
        m_canvasGroup.blocksRaycasts = true;
    }

    protected override void OnHided(IEvent evt)
    {
        base.OnHided(evt);
        m_canvasGroup.blocksRaycasts = false;
    }
}
