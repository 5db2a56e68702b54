/*
 * Finds chains of adjacent buildings whose series ids match a permutation table entry, and records
 * them per building. UpdateAllPermutation first brings m_datas in line with the current map. For
 * each building that has permutations, it then searches outward through the four neighbours with
 * GetChildRoads and GetChildRoadsLeft, which call each other to build every matching path.
 * BuildingAddCombination stores each found path on every building in it and sends the unlocked ids
 * to the save data. The other methods read m_datas by cell position to report counts, factory
 * cycle reductions and membership.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class PermutationMgr : IInitSelf
{
    /// <summary>
    /// Looked up by cell position with Find, which returns the first match.
    /// </summary>
    public List<BuildingPermutationData> m_datas = new List<BuildingPermutationData>();

    public void InitSelf() {
        UpdateAllPermutation();
    }

    public void UpdateAllPermutation() {
        bool hasPermutation = false;
        for (int i = TT2ControlCenter.Instance.m_mapData.m_buildingDatas.Count - 1; i >= 0; i--) {
            BuildingData_Base buildingData = TT2ControlCenter.Instance.m_mapData.m_buildingDatas[i];
            BuildingPermutationData building = m_datas.Find(x => TT2Helper.EqualsPos(x.m_building.m_pos, buildingData.m_pos));
            // A different prefab at the same cell means the building was replaced, so its old
            // combinations are discarded.
            if (building != null && building.m_building.m_BUILDING_DATA.m_prefabId != buildingData.m_BUILDING_DATA.m_prefabId) {
                m_datas.Remove(building);
                building = null;
            }
            if (building == null) {
                building = new BuildingPermutationData(buildingData);
                m_datas.Add(building);
            }
            else {
                // A kept entry drops any path that now contains a building no longer marked
                // useful, before new paths are added.
                building.RemoveUnusefulPermutation();
            }

            if (!buildingData.m_BUILDING_DATA.m_hasPermutation) {
                continue;
            }

            PermutationExcelData PERMUTATIONS = TT2Helper.PermutationGetData(buildingData.m_BUILDING_DATA.m_seriesId);
            if (PERMUTATIONS == null || PERMUTATIONS.m_DATAs.Count == 0) {
                continue;
            }

            foreach (var DATA in PERMUTATIONS.m_DATAs) {
                // Each road starts at this building; a table entry with three series ids yields
                // paths of three buildings.
                List<List<BuildingData_Base>> roads = GetChildRoads(buildingData, DATA.BUILDING_SERIES_ID.ToList());
                if (roads == null || roads.Count == 0) {
                    continue;
                }
                foreach (List<BuildingData_Base> road in roads) {
                    // The flag stays set once any road produces a new combination, so the sound
                    // plays at most once per update.
                    hasPermutation |= BuildingAddCombination(DATA, road);
                }

                string log = string.Format("[wei]排列组合,中心:{0},道路长度:{1},道路数量:{2}", buildingData.m_pos, DATA.BUILDING_SERIES_ID.Length, roads.Count);
                Debugger.Log(log);
            }
        }
        if (hasPermutation) {
            UnitySingleton<AudioClipManager>.Instance.PlayAudio(AudioClipScene.NewPermutation);
        }
    }

    public int GetPermutationCountByPosition(int x, int y) {
        BuildingPermutationData building = m_datas.Find(t => TT2Helper.EqualsPos(t.m_building.m_pos, x, y));
        if (building != null) {
            return building.m_combinationDatas.Count;
        }
        return 0;
    }

    /// <summary>
    /// Depth-first search in which baseRoads is the path so far, ending at building, and parent is
    /// the building before it. It returns null for one or fewer ids; otherwise it returns the
    /// shared roads list that every recursive call appends to.
    /// </summary>
    List<List<BuildingData_Base>> GetChildRoads(BuildingData_Base building, List<int> seriesIds,
        BuildingData_Base parent = null,
        List<BuildingData_Base> baseRoads = null,
        List<List<BuildingData_Base>> roads = null) {
        if (building == null || seriesIds.Count <= 1) {
            return null;
        }
        if (baseRoads == null) {
            baseRoads = new List<BuildingData_Base>() { building };//每个分支的基础路线是不同的
        }
        if (roads == null) {
            roads = new List<List<BuildingData_Base>>();//每一个找到的排列组合路线
        }

        GetChildRoadsLeft(building.m_leftBuilding, baseRoads, seriesIds, roads, parent);
        GetChildRoadsLeft(building.m_rightBuilding, baseRoads, seriesIds, roads, parent);
        GetChildRoadsLeft(building.m_topBuilding, baseRoads, seriesIds, roads, parent);
        GetChildRoadsLeft(building.m_bottomBuilding, baseRoads, seriesIds, roads, parent);

        return roads;
    }

    /// <summary>
    /// A neighbour extends the path only if it exists, is not the building just stepped from, has
    /// permutations, and has a series id in seriesIds. Only that one previous building is excluded.
    /// Example with three ids: [center] plus n1 has length 2, so the search recurses from n1 with
    /// center as parent. Adding n2 gives length 3, and that path is compared against the ids as a
    /// whole before it is kept.
    /// </summary>
    void GetChildRoadsLeft(BuildingData_Base building, List<BuildingData_Base> baseRoads, List<int> seriesIds, List<List<BuildingData_Base>> roads, BuildingData_Base parent = null) {
        if (building == null ||
            parent != null && TT2Helper.EqualsPos(parent.m_pos, building.m_pos) ||//往上找不能找到原来的建筑上
            !building.m_BUILDING_DATA.m_hasPermutation ||
            !seriesIds.Contains(building.m_BUILDING_DATA.m_seriesId)) {
            return;
        }

        // A copy, so that sibling branches each extend their own path.
        List<BuildingData_Base> newBaseRoad = new List<BuildingData_Base>(baseRoads) { building };

        if (newBaseRoad.Count == seriesIds.Count) {
            if (TT2Helper.BuildingIdsEqualsCombinationIds(seriesIds, newBaseRoad)) {
                roads.Add(newBaseRoad);
            }
        }
        else {
            GetChildRoads(building, seriesIds, baseRoads[baseRoads.Count - 1], newBaseRoad, roads);
        }
    }

    /// <summary>
    /// Adds the road to every building on it and creates entries for buildings not yet tracked.
    /// Returns true when some building accepted the road as new and TT2Helper.AddItem reported the
    /// id as added.
    /// </summary>
    bool BuildingAddCombination(PERMUTATION_DATA DATA, List<BuildingData_Base> buildings) {
        bool hasCombination = false;
        List<int> permutations = new List<int>();
        foreach (BuildingData_Base building in buildings) {
            BuildingPermutationData buildingData = m_datas.Find(x => TT2Helper.EqualsPos(x.m_building.m_pos, building.m_pos));
            if (buildingData == null) {
                buildingData = new BuildingPermutationData(building);
                m_datas.Add(buildingData);
            }

            if (buildingData.AddData(DATA, buildings)) {
                hasCombination |= TT2Helper.AddItem(permutations, DATA.ID);
            }
        }
        // Called even when the list is empty.
        Singleton<GameSaver>.Instance.Recoder.m_combination.UnlockCombination(permutations);
        return hasCombination;
    }

    /// <summary>
    /// Sums FACTORY_CYCLE_REDUCE over the combinations stored at the building's cell, and ids
    /// missing from DICT_PERMUTATION add nothing. Two combinations of 0.1 and 0.2 give 0.3; a cell
    /// with no entry gives 0.
    /// </summary>
    public float GetBuffValue_FactoryTimeDown(BuildingData_Base building) {
        float addValue = 0;
        BuildingPermutationData buildingData = m_datas.Find(x => TT2Helper.EqualsPos(x.m_building.m_pos, building.m_pos));
        if (buildingData != null) {
            foreach (PermutationData permutationData in buildingData.m_combinationDatas) {
                PERMUTATION_DATA DATA = null;
                if (DICT_PERMUTATION.Para.TryGetValue(permutationData.m_permutationId, out DATA)) {
                    addValue += DATA.FACTORY_CYCLE_REDUCE;
                }
            }
        }
        return addValue;
    }

    /// <summary>
    /// Only the first entry found at the building's position is checked.
    /// </summary>
    public bool BuildingsHasPermutation(BuildingData_Base building, int permutationId) {
        foreach (BuildingPermutationData item in m_datas) {
            if (TT2Helper.EqualsPos(item.m_building.m_pos, building.m_pos)) {
                return item.m_combinationDatas.Exists((x) => {
                    return x.m_permutationId == permutationId;
                });
            }
        }
        return false;
    }
}
