/*
 * Picks one goal at random to display. SetData scans DICT_TARGET and first looks for a building
 * that cannot be bought yet; if one is found, it is the only candidate. Otherwise it collects the
 * first unmet people target, the first locked area and a random mission name. It then picks one
 * entry and fills the name, icon and detail label from whichever field that entry carries. Show
 * and Hide toggle the effect object and either the canvas group or the whole object.
 */
using static GameSystem;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UITarget : MonoBehaviour
{
    public CanvasGroup m_canvasGroup;
    public Text m_nameTx;
    public GameObject m_unlockBuildingObj;
    public GameObject m_fx;
    public Image m_buildingIcon;
    public Text m_buildingName;

    public void SetData()
    {
        List<UITargetData> datas = new List<UITargetData>();
        // The loop stops at the first target with a building that is still not buyable, so at most
        // one entry is added. The other goal types are then skipped.
        foreach (var pair in DICT_TARGET.Para)
        {
            if(pair.Value.BUILDING_ID > 0)
            {
                if (!Singleton<GameSaver>.Instance.Recoder.m_map.BuildingCanBuy(pair.Value.BUILDING_ID))
                {
                    TT2Helper.SetGameObjectActive(m_unlockBuildingObj, true);
                    datas.Add(new UITargetData
                    {
                        m_showName = true,
                        m_name = pair.Value.NAME,
                        m_buildingId = pair.Value.BUILDING_ID,
                        m_icon = TT2Helper.GetPrefabIcon(pair.Value.BUILDING_ID)
                    });
                    break;
                }
            }
        }

        // Reached only when every building target is already buyable. Each of the two loops adds
        // at most one entry, and the mission entry is always added, so the list has one to three
        // entries.
        if (datas.Count == 0)
        {
            foreach (var pair in DICT_TARGET.Para)
            {
                if (pair.Value.PEOPLE_COUNT > 0)
                {
                    // Compares against the live people count from the control centre's people
                    // manager, not the saved map counts.
                    if (TT2ControlCenter.Instance.m_peopleMgr.m_peopleCount < pair.Value.PEOPLE_COUNT)
                    {
                        TT2Helper.SetGameObjectActive(m_unlockBuildingObj, true);
                        datas.Add(new UITargetData
                        {
                            m_showName = true,
                            m_name = pair.Value.NAME,
                            m_peopleCount = pair.Value.PEOPLE_COUNT,
                            m_icon = new TT2Helper.PrefabIcon
                            {
                                m_iconName = IconPath.GetIcon(EIconType.Icon_People),
                                m_iconAtlas = IconPath.GetAtlas(EAtlasType.Buff),
                            }
                        });
                        break;
                    }
                }
            }

            foreach (var pair in DICT_TARGET.Para)
            {
                if (pair.Value.AREA_ID > 0)
                {
                    // Areas are checked against the saved unlock state.
                    if (!Singleton<GameSaver>.Instance.Recoder.m_map.m_area.AreaIsUnlock(pair.Value.AREA_ID))
                    {
                        TT2Helper.SetGameObjectActive(m_unlockBuildingObj, true);
                        datas.Add(new UITargetData
                        {
                            m_showName = true,
                            m_name = pair.Value.NAME,
                            m_areaId = pair.Value.AREA_ID,
                            m_icon = new TT2Helper.PrefabIcon
                            {
                                m_iconName = IconPath.GetIcon(EIconType.Icon_Land),
                                m_iconAtlas = IconPath.GetAtlas(EAtlasType.City),
                            }
                        });
                        break;
                    }
                }
            }

           // The mission entry leaves m_showName false, so choosing it hides the unlock object.
           datas.Add(new UITargetData
            {
                m_name = Singleton<GameSaver>.Instance.Recoder.m_mission.GetRandomMissioName(),
                m_icon = new TT2Helper.PrefabIcon
                {
                    m_iconName = IconPath.GetIcon(EIconType.Icon_Mission),
                    m_iconAtlas = IconPath.GetAtlas(EAtlasType.Function),
                }
            });
        }

        // 目前只随机 
        UITargetData randomData = datas[UnityEngine.Random.Range(0, datas.Count)];
        // The int form of Random.Range excludes its upper bound, so the index runs from 0 to
        // Count-1. The list is never empty here.
        TT2Helper.SetGameObjectActive(m_unlockBuildingObj, randomData.m_showName);
        TT2Helper.SetText(m_nameTx, randomData.m_name);
        TT2Helper.LoadSprite(m_buildingIcon, randomData.m_icon);
        // The detail label is chosen by the first positive field in the order building, people,
        // area. A mission entry has none and leaves the label as it was, and an area name is shown
        // only if the area id exists in DICT_MAP_AREA.
        if (randomData.m_buildingId > 0)
        {
            TT2Helper.SetText(m_buildingName, TT2Helper.GetPrefabName(randomData.m_buildingId));
        }
        else if (randomData.m_peopleCount > 0)
        {
            TT2Helper.SetText(m_buildingName, randomData.m_peopleCount);
        }
        else if (randomData.m_areaId > 0)
        {
            MAP_AREA_DATA area = null;
            if (DICT_MAP_AREA.Para.TryGetValue(randomData.m_areaId, out area))
            {
                TT2Helper.SetText(m_buildingName, area.NAME);
            }
        }
    }

    public void Show()
    {
        TT2Helper.SetGameObjectActive(m_fx, true);
        // The canvas group is used when assigned; otherwise the whole object is activated.
        if (m_canvasGroup)
        {
            TT2Helper.Show(m_canvasGroup);
        }
        else
        {
            TT2Helper.SetGameObjectActive(gameObject, true);
        }
    }

    public void Hide()
    {
        // Mirrors Show: the effect is turned off and the same canvas group or object path is
        // hidden.
        TT2Helper.SetGameObjectActive(m_fx, false);
        if (m_canvasGroup)
        {
            TT2Helper.Hide(m_canvasGroup);
        }
        else
        {
            TT2Helper.SetGameObjectActive(gameObject, false);
        }

    }

}

/// <summary>
/// Plain holder for one goal choice. A zero id or count means that goal type is not used, and
/// m_icon starts non-null.
/// </summary>
public class UITargetData
{
    internal bool m_showName = false;
    public string m_name;
    public int m_buildingId;
    public int m_peopleCount;
    public int m_areaId;
    public TT2Helper.PrefabIcon m_icon = new TT2Helper.PrefabIcon();
    public bool m_allComplete = true;
}
