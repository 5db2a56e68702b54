/*
 * Per-building permutation records. BuildingPermutationData holds every combination a building
 * takes part in, and PermutationData holds every road of buildings that forms one combination id.
 * AddData files a road and recomputes whether any stored road reaches the right or top neighbour;
 * PermutationFxMgr reads these flags to draw lines. The Remove methods prune roads that contain
 * buildings no longer useful.
 */
using System.Collections.Generic;
using UnityEngine;

public class BuildingPermutationData
{
    public BuildingData_Base m_building;
    public bool m_hasRightBuilding;
    public bool m_hasTopBuilding;
    public bool m_hasNewFx;//有新排列组合在产生
    /// <summary>
    /// One entry per permutation id; AddData reuses an existing entry before creating one.
    /// </summary>
    public List<PermutationData> m_combinationDatas = new List<PermutationData>();
    public float m_factoryTimeUp;

    public BuildingPermutationData(BuildingData_Base data) {
        this.m_building = data;
    }

    public bool AddData(PERMUTATION_DATA DATA, List<BuildingData_Base> buildings) {
        PermutationData combinationData = m_combinationDatas.Find(x => x.m_permutationId == DATA.ID);
        if (combinationData == null) {
            combinationData = new PermutationData(DATA.ID);
            m_combinationDatas.Add(combinationData);
        }
        // False when an equal road is already stored, which leaves m_hasNewFx as it was.
        bool addSuccess = combinationData.AddBuilding(buildings);

        //播放动画只限新组合的那个位置上
        m_hasNewFx |= addSuccess;

        // Recomputed from scratch over all stored roads; the scan stops at the first building
        // found at x+1 on the same z.
        m_hasRightBuilding = false;
        var rightCell = TT2Helper.CellPositionGetTemporary(this.m_building.m_pos.x + 1, this.m_building.m_pos.z);
        foreach (var combination in this.m_combinationDatas) {
            foreach (List<BuildingData_Base> buildings2 in combination.m_buildings) {
                foreach (var item in buildings2) {
                    if (!m_hasRightBuilding && TT2Helper.EqualsPos(item.m_pos, rightCell))
                        m_hasRightBuilding = true;
                    if (m_hasRightBuilding)
                        break;
                }
                if (m_hasRightBuilding)
                    break;
            }
            if (m_hasRightBuilding)
                break;
        }
        // The same scan for the cell at z+1.
        m_hasTopBuilding = false;
        var topCell = TT2Helper.CellPositionGetTemporary(this.m_building.m_pos.x, this.m_building.m_pos.z + 1);
        foreach (var combination in this.m_combinationDatas) {
            foreach (List<BuildingData_Base> buildings2 in combination.m_buildings) {
                foreach (var item in buildings2) {
                    if (!m_hasTopBuilding && TT2Helper.EqualsPos(item.m_pos, topCell))
                        m_hasTopBuilding = true;
                    if (m_hasTopBuilding)
                        break;
                }
                if (m_hasTopBuilding)
                    break;
            }
            if (m_hasTopBuilding)
                break;
        }

        if (m_hasNewFx) {
            UpdateBuffValue();
        }

        return addSuccess;
    }

    /// <summary>
    /// Walks backwards so that RemoveAt does not skip entries; a combination left with no roads is
    /// removed.
    /// </summary>
    public void RemoveUnusefulPermutation() {
        for (int i = m_combinationDatas.Count - 1; i >= 0; i--) {
            m_combinationDatas[i].RemoveUnusefulBuilding();
            if (m_combinationDatas[i].m_buildings.Count == 0) {
                m_combinationDatas.RemoveAt(i);
            }
        }
    }

    void UpdateBuffValue() {
        float valueA = 0;
        foreach (PermutationData permutationData in m_combinationDatas) {
            if (permutationData.m_DATA != null) {
                valueA += permutationData.m_DATA.FACTORY_CYCLE_REDUCE;
            }
        }
    }

    /// <summary>
    /// Returns m_factoryTimeUp only when the building is at this record's cell, otherwise 0.
    /// </summary>
    public float GetBuffValue_FactoryTimeDown(BuildingData_Base building) {
        if (!TT2Helper.EqualsPos(m_building.m_pos, building.m_pos)) {
            return 0f;
        }
        return m_factoryTimeUp;
    }
}

public class PermutationData
{
    public int m_permutationId;
    public PERMUTATION_DATA m_DATA;
    /// <summary>
    /// Each inner list is one road, in the order the search visited its buildings.
    /// </summary>
    public List<List<BuildingData_Base>> m_buildings = new List<List<BuildingData_Base>>();

    public PermutationData(int id) {
        this.m_permutationId = id;
        // m_DATA stays null when the id is not in DICT_PERMUTATION.Para.
        DICT_PERMUTATION.Para.TryGetValue(id, out this.m_DATA);
    }

    /// <summary>
    /// Returns false and stores nothing when TT2Helper.BuildingIdsEqualsBuildingIds matches the
    /// road against a stored one; true means the road was appended.
    /// </summary>
    public bool AddBuilding(List<BuildingData_Base> buildings) {
        for (int i = 0; i < m_buildings.Count; i++) {
            if (TT2Helper.BuildingIdsEqualsBuildingIds(m_buildings[i], buildings)) {
                return false;
            }
        }
        this.m_buildings.Add(buildings);
        return true;
    }

    /// <summary>
    /// Drops every road that contains a building whose m_useful is false, walking backwards so
    /// RemoveAt is in step with the index.
    /// </summary>
    public void RemoveUnusefulBuilding() {
        for (int j = m_buildings.Count - 1; j >= 0; j--) {
            bool useful = true;
            foreach (var item in m_buildings[j]) {
                if (!item.m_useful) {
                    useful = false;
                    break;
                }
            }
            if (!useful) {
                m_buildings.RemoveAt(j);
            }
        }
    }

}
