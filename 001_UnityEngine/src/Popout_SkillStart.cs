/*
 * Confirms starting a building's skill. OnShowed stores the skill from the event args, sets the
 * dialog text and builds stat rows for the grid. There is a row per positive bonus, a duration
 * row, and a range or businessman-count row for some building types. The button passes the stored
 * skill to StartSkill and hides the popout only when that returns true; otherwise it logs and
 * stays open.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class Popout_SkillStart : PopoutBase
{
    public Button m_openSkill;
    public Text m_descTx;
    public TT2Grid m_grid;

    private BuildingData_Skill m_skill;

    protected override void OnAwaked()
    {
        if (m_openSkill)
            m_openSkill.onClick.AddListener(() => {
                
                // m_skill is set in OnShowed, so this handler relies on the popout having been
                // shown first.
                if (TT2ControlCenter.Instance.StartSkill(m_skill))
                {
                    this.Hide();
                }
                else
                {
                    Debugger.Log("[kai]开启技能失败");
                }
            });
    }

    protected override void OnShowed(IEvent evt)
    {
        base.OnShowed(evt);
        SkillStart_HandlerEventArgs args = evt as SkillStart_HandlerEventArgs;

        m_skill = args.m_skill;
        SKILL_DATA skillData = m_skill.m_BUILDING_DATA.m_SKILL;
        // Without skill data the grid is emptied and the description keeps its previous text.
        if (skillData == null)
        {
            m_grid.ClearChildren();
            return;
        }
        TT2Helper.SetText(m_descTx, m_skill.m_BUILDING_DATA.m_SKILL_BUILDING.OPEN_SKILL_DIALOG);

        List<UISkillOpenItemData> items = new List<UISkillOpenItemData>();
        // Bonuses are fractions shown as rounded percentages, so 0.25 becomes "+25%". Zero or
        // negative bonuses get no row.
        if (skillData.FACTORY_TIME_UP > 0f)
        {
            items.Add(new UISkillOpenItemData("生产速度", EIconType.Icon_Rage, EAtlasType.Buff, string.Format("+{0}%", Mathf.RoundToInt(skillData.FACTORY_TIME_UP * 100))));
        }
        if (skillData.ORDER_PRICE_UP > 0f)
        {
            items.Add(new UISkillOpenItemData("收购价格", EIconType.Icon_Gold, EAtlasType.Item, string.Format("+{0}%", Mathf.RoundToInt(skillData.ORDER_PRICE_UP * 100))));
        }
        if (skillData.FACTORY_PRODUCTION_UP > 0f)
        {
            items.Add(new UISkillOpenItemData("提升产出", EIconType.Icon_Wheat, EAtlasType.Productions, string.Format("+{0}%", Mathf.RoundToInt(skillData.FACTORY_PRODUCTION_UP * 100))));
        }
        // Every skill with data gets a duration row.
        items.Add(new UISkillOpenItemData("持续时间", EIconType.Icon_Working_Hours, EAtlasType.Buff, string.Format("{0}", TimeHelper.TimeToString(m_skill.m_BUILDING_DATA.m_SKILL.DURATION))));

        var skillBuildingType = m_skill.m_BUILDING_DATA.m_skillBuildingType;
        // Hospital and Park add a range row and School adds a businessman-count row; other
        // building types add nothing.
        switch (skillBuildingType)
        {
            case ESKillBuildingType.Hospital:
            case ESKillBuildingType.Park:
                items.Add(new UISkillOpenItemData("作用范围", EIconType.Icon_Moving_Range, EAtlasType.Buff, string.Format("{0}", m_skill.m_BUILDING_DATA.m_SKILL.RANGE)));
                break;
            case ESKillBuildingType.School:
                items.Add(new UISkillOpenItemData("作用商人数", EIconType.BussinessMan_7_lv5, EAtlasType.Bussinessman, string.Format("{0}", m_skill.m_BUILDING_DATA.m_SKILL.BUSINESSMAN_COUNT)));
                break;
        }

        m_grid.CreateChildren(items);
    }
}
