/*
 * Storage popup with three tabs: items, usable item cards and the skill-building handbook. Each
 * toggle shares one ScrollRect. When turned on, a toggle points the ScrollRect at its own grid and
 * rebuilds that grid from current save or map data; when turned off, it clears the grid. Opening
 * the popup always brings up the items tab with fresh data.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// 仓库界面
/// </summary>
public class Popout_Bag : PopoutBase
{
    public ScrollRect m_sr;
    public TT2Grid m_bagGrid;
    public TT2Grid m_cardGrid;
    public TT2Grid m_handBookGrid;

    public Toggle m_bag;
    public Toggle m_itemCard;
    public Toggle m_handBook;

    protected override void OnAwaked()
    {
        m_bag.onValueChanged.AddListener(x =>
        {
            if (x)
            {
                // Content is swapped before filling, so scrolling drives the grid being shown.
                m_sr.content = m_bagGrid.GetComponent<RectTransform>();
                m_bagGrid.CreateChildren(GetBagItems());
            }
            else
            {
                m_bagGrid.ClearChildren();
            }
        });

        m_itemCard.onValueChanged.AddListener(x =>
        {
            if (x)
            {
                m_sr.content = m_cardGrid.GetComponent<RectTransform>();
                m_cardGrid.CreateChildren(Singleton<GameSaver>.Instance.Recoder.m_bag.m_itemCardMgr.GetUsefulCards());
            }
            else
            {
                m_cardGrid.ClearChildren();
            }
        });

        m_handBook.onValueChanged.AddListener(x =>
        {
            if (x)
            {
                m_sr.content = m_handBookGrid.GetComponent<RectTransform>();
                m_handBookGrid.CreateChildren(GetIllBookIds());
            }
            else
            {
                m_handBookGrid.ClearChildren();
            }
        });
    }

    protected override void OnShowed(IEvent evt)
    {
        base.OnShowed(evt);

        // Opening always starts on the items tab. If it is already on, setting it again raises no
        // change event, so its grid is rebuilt here from current data.
        if (m_bag.isOn)
        {
            m_bagGrid.CreateChildren(GetBagItems());
        }
        else
        {
            m_bag.isOn = true;
        }
    }

    private List<ItemData> GetBagItems()
    {
        List<ItemData> list = new List<ItemData>();

        ItemData itemData;
        foreach (var item in Singleton<GameSaver>.Instance.Recoder.m_bag.m_items)
        {
            // The wrapper is built before the checks because the item type filtered on below comes
            // from it.
            itemData = new ItemData(item);
            // Keeps entries with a positive count and a row in DICT_ITEMS, leaving out the
            // Resources and Briefcase types.
            if (item.m_count > 0 && DICT_ITEMS.Para.ContainsKey(item.m_id) &&
                itemData.m_type != EItemType.Resources && itemData.m_type != EItemType.Briefcase)
            {
                list.Add(itemData);
            }
        }
        return list;
    }

    private List<int> GetIllBookIds()
    {
        List<int> list = new List<int>();
        BuildingData_Skill item;
        foreach (var it in TT2ControlCenter.Instance.m_mapData.m_buildingDatas)
        {
            // Only Skill buildings are cast to BuildingData_Skill; other types are skipped.
            if (it.m_BUILDING_DATA.m_type == EBuildingType.Skill)
            {
                item = it as BuildingData_Skill;
                // Normal, SkillCooling and SkillOpening states count; any other skill-building
                // state is left out of the handbook.
                if (item.m_stateMgr.State == ESkillBuildingState.Normal || item.m_stateMgr.State == ESkillBuildingState.SkillCooling || item.m_stateMgr.State == ESkillBuildingState.SkillOpening)
                {
                    TT2Helper.AddItem(list, it.m_BUILDING_DATA.m_prefabId);
                }
            }
        }
        return list;
    }
}
