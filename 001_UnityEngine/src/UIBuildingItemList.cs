/*
 * Keeps the list of building items for one series and remembers the last building id raised by a
 * SelectBuilding event. ShowAllBuildingInSeriesId rebuilds the grid and resets that selection, and
 * GetBuildingIconInBuildingID looks up an item in the rebuilt list.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class UIBuildingItemList : MonoBehaviour
{
    public TT2Grid m_buildingItemGrid;

    private List<UIBuildingUpItem> m_allBuildings;
    private int m_selectBuildingID;
    public int SelectBuildingID
    {
        get { return m_selectBuildingID; }
    }

    void Awake()
    {
        GameSystem.EventMgr.AddListener((int)ClientEventType.SelectBuilding, OnSelectBuilding);

    }

    void OnDestroy()
    {
        GameSystem.EventMgr.DetachListener((int)ClientEventType.SelectBuilding, OnSelectBuilding);
    }

    bool OnSelectBuilding(IEvent evt)
    {
        m_selectBuildingID = (int)evt.GetParam1();
        return false;
    }

    /// <summary>
    /// 显示这个系列的建筑大类;
    /// </summary>
    /// <param name="seriesID"></param>
    public void ShowAllBuildingInSeriesId(int seriesID)
    {
        // If the series has no ids, the selection is still reset but the previous list is kept.
        // Items whose id is 0 are removed from m_allBuildings so lookups never return them.
        m_selectBuildingID = 0;
        var buildingIds = TT2Helper.GetBuildingIdsBySeries(seriesID);
        if (buildingIds != null)
        {
            m_allBuildings = m_buildingItemGrid.CreateChildren<UIBuildingUpItem>(buildingIds);
            m_allBuildings.RemoveAll(x => x.m_buildingID == 0);
        }
    }

    /// <summary>
    /// 通过建筑ID找到Icon
    /// </summary>
    /// <param name="buildingID"></param>
    /// <returns></returns>
    public UIBuildingUpItem GetBuildingIconInBuildingID(int buildingID)
    {
        // Returns null when no item has that id, and throws if no list has been built yet.
        return m_allBuildings.Find(x => x.m_buildingID == buildingID);
    }
}
