/*
 * Popup shown after a building upgrade. It plays the upgrade sound, shows the old and new building
 * icons, and fills a grid with one row for each nonzero skill stat of the new building. Each row
 * shows the new value and its gain over the old building's skill, with labels taken from server
 * constant entries.
 */
using System.Collections.Generic;

public class Popout_BuildingLevelUp : PopoutBase
{
    public UIBuildingIcon m_preBuilding;
    public UIBuildingIcon m_curBuilding;
    public TT2Grid m_upgradeProperty;

    protected override void OnShowed(IEvent evt)
    {
        base.OnShowed(evt);
        UnitySingleton<AudioClipManager>.Instance.PlayAudio(AudioClipScene.SkillBuildingUpgrade);
        var arg = (BuildingLevelUp_HandlerEventArgs)evt;
        m_preBuilding.SetData(arg.m_preBuildingId);
        m_curBuilding.SetData(arg.m_curBuildingId);
        // Rows are built only when the grid is assigned.
        if (m_upgradeProperty != null)
        {
            //技能icon/技能名
            List<BuildingLevelUpPropertyData> list = new List<BuildingLevelUpPropertyData>();

            BUILDING_SKILL_DATA curBuildingSkill = null;
            SKILL_DATA curBuildingSkillProperty = null;
            BUILDING_SKILL_DATA preBuildingSkill = null;
            SKILL_DATA prevBuildingSkillProperty = null;
            // All four lookups must succeed: building skill and skill data for both ids. If any
            // fails, the grid receives an empty list and shows no rows.
            if (DICT_BUILDING_SKILL.Para.TryGetValue(arg.m_curBuildingId, out curBuildingSkill) &&
            DICT_SKILL.Para.TryGetValue(curBuildingSkill.SKILL_ID, out curBuildingSkillProperty) &&
            DICT_BUILDING_SKILL.Para.TryGetValue(arg.m_preBuildingId, out preBuildingSkill) &&
            DICT_SKILL.Para.TryGetValue(preBuildingSkill.SKILL_ID, out prevBuildingSkillProperty))
            {
                // Stats that are zero on the new skill are left out. For range, a new value of 5
                // and an old value of 3 show as "+5" and "+2".
                if (curBuildingSkillProperty.RANGE != 0)
                {
                    list.Add(new BuildingLevelUpPropertyData(EIconType.Icon_Moving_Range, EAtlasType.Buff, DICT_SERVER_CONSTANT.Para[20031].VALUE3,
                        string.Format("+{0}", curBuildingSkillProperty.RANGE),
                        string.Format("+{0}", curBuildingSkillProperty.RANGE - prevBuildingSkillProperty.RANGE)));
                }
                if (curBuildingSkillProperty.DURATION != 0)
                {
                    // Durations are formatted with TimeHelper.TimeToString, both for the total and
                    // for the difference.
                    list.Add(new BuildingLevelUpPropertyData(EIconType.Icon_Working_Hours, EAtlasType.Buff, DICT_SERVER_CONSTANT.Para[20033].VALUE3,
                        string.Format("{0}", TimeHelper.TimeToString(curBuildingSkillProperty.DURATION)),
                        string.Format("+{0}", TimeHelper.TimeToString(curBuildingSkillProperty.DURATION - prevBuildingSkillProperty.DURATION))));
                }
                if (curBuildingSkillProperty.FACTORY_TIME_UP != 0)
                {
                    // Fractional multipliers are shown as percentages: 0.5 new and 0.25 old give
                    // "+50%" and "+25%".
                    list.Add(new BuildingLevelUpPropertyData(EIconType.Icon_Rage, EAtlasType.Buff, DICT_SERVER_CONSTANT.Para[20030].VALUE3,
                        string.Format("+{0}%", curBuildingSkillProperty.FACTORY_TIME_UP * 100),
                        string.Format("+{0}%", (curBuildingSkillProperty.FACTORY_TIME_UP - prevBuildingSkillProperty.FACTORY_TIME_UP) * 100)));
                }
                if (curBuildingSkillProperty.FACTORY_PRODUCTION_UP != 0)
                {
                    list.Add(new BuildingLevelUpPropertyData(EIconType.Icon_Apple, EAtlasType.Productions, DICT_SERVER_CONSTANT.Para[20032].VALUE3,
                        string.Format("+{0}%", curBuildingSkillProperty.FACTORY_PRODUCTION_UP * 100),
                        string.Format("+{0}%", (curBuildingSkillProperty.FACTORY_PRODUCTION_UP - prevBuildingSkillProperty.FACTORY_PRODUCTION_UP) * 100)));
                }
                if (curBuildingSkillProperty.ORDER_PRICE_UP != 0)
                {
                    list.Add(new BuildingLevelUpPropertyData(EIconType.Icon_Contract, EAtlasType.Function, DICT_SERVER_CONSTANT.Para[20031].VALUE3,
                        string.Format("+{0}%", curBuildingSkillProperty.ORDER_PRICE_UP * 100),
                        string.Format("+{0}%", (curBuildingSkillProperty.ORDER_PRICE_UP - prevBuildingSkillProperty.ORDER_PRICE_UP) * 100)));
                }
                if (curBuildingSkillProperty.BUSINESSMAN_COUNT != 0)
                {
                    // The businessman count shows the plain new count and the gain, e.g. "4" and
                    // "+1" over an old count of 3.
                    list.Add(new BuildingLevelUpPropertyData(EIconType.BussinessMan_7_lv5, EAtlasType.Bussinessman, DICT_SERVER_CONSTANT.Para[20035].VALUE3,
                        string.Format("{0}", curBuildingSkillProperty.BUSINESSMAN_COUNT),
                        string.Format("+{0}", curBuildingSkillProperty.BUSINESSMAN_COUNT - prevBuildingSkillProperty.BUSINESSMAN_COUNT)));
                }
            }
            // Called even with an empty list when the lookups fail.
            m_upgradeProperty.CreateChildren(list);
        }
    }
}
