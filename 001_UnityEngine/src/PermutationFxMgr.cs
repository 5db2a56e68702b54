/*
 * Keeps one set of combination effects per building cell in step with the permutation data held by
 * TT2ControlCenter's map. UpdateAllBuilding walks every building, finds the
 * BuildingPermutationData at its position, and UpdateFx creates, refreshes or removes the matching
 * PermutationFxData. Each PermutationFxData owns up to three pooled objects from ObjectManager: a
 * square on the cell, and lines toward the right (x+1) and top (z+1) neighbours. Each object is
 * tinted by a combination count through GetColorByCombinationCount, and a one-shot burst plays
 * when the data reports a new combination.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class PermutationFxMgr : UIBase, IInitSelf
{
    public Transform m_fxParent;
    public Vector3 m_posOffset;

    /// <summary>
    /// One entry per cell that currently shows effects, matched by m_pos; an entry is removed once
    /// its effects are released.
    /// </summary>
    private List<PermutationFxData> m_fxDatas = new List<PermutationFxData>();
    /// <summary>
    /// Indexed by combination count minus one; counts of four or more share the last entry, so the
    /// list needs at least four entries.
    /// </summary>
    public List<string> m_combinationCount_color = new List<string>() { "#65F364", "#0053FF", "#2F00FF", "#FF0029" };

    public void InitSelf() {
        UpdateAllBuilding();
    }

    /// <summary>
    /// A building with no permutation data passes null to UpdateFx, which drops any effects left at
    /// that cell.
    /// </summary>
    public void UpdateAllBuilding() {
        foreach (BuildingData_Base item in TT2ControlCenter.Instance.m_mapData.m_buildingDatas) {
            BuildingPermutationData data = TT2ControlCenter.Instance.m_mapData.m_combination.m_datas.Find(x => TT2Helper.EqualsPos(item.m_pos, x.m_building.m_pos));
            UpdateFx(data);
        }
    }

    void UpdateFx(BuildingPermutationData data) {
        // Runs before the null check below, so the lookup is skipped while data is null.
        PermutationFxData fxData = data == null ? null : m_fxDatas.Find(x => TT2Helper.EqualsPos(x.m_pos, data.m_building.m_pos));
        // Effects are released and the entry forgotten when there is no data, no combination, or
        // the building type has no permutations.
        if (data == null || data.m_combinationDatas.Count == 0 || !data.m_building.m_BUILDING_DATA.m_hasPermutation) {
            if (fxData != null) {
                fxData.ReleaseAllFx();
                m_fxDatas.Remove(fxData);
            }
            return;
        }
        if (fxData == null) {
            fxData = new PermutationFxData(data.m_building.m_pos, this);
            m_fxDatas.Add(fxData);
        }
        // Clearing m_hasNewFx here makes the burst play once per new combination rather than on
        // every refresh.
        if (data.m_hasNewFx) {
            data.m_hasNewFx = false;
            fxData.ShowFirstFx();
        }
        fxData.SetSelfFx(true, data.m_combinationDatas.Count);
        // Lines are drawn only toward the right and top neighbours, so an edge between two cells
        // is drawn only by its left or lower cell; each line's color follows the neighbour's
        // combination count.
        fxData.SetRightFx(data.m_hasRightBuilding, TT2ControlCenter.Instance.m_mapData.m_combination.GetPermutationCountByPosition(data.m_building.m_pos.x + 1, data.m_building.m_pos.z));
        fxData.SetTopFx(data.m_hasTopBuilding, TT2ControlCenter.Instance.m_mapData.m_combination.GetPermutationCountByPosition(data.m_building.m_pos.x, data.m_building.m_pos.z + 1));
    }

    /// <summary>
    /// Maps a count to a color string: zero or less gives empty (no tint), 1 to 3 index directly,
    /// and larger counts are clamped. For example 6 becomes 4 and returns index 3, while 2 returns
    /// index 1.
    /// </summary>
    public string GetColorByCombinationCount(int count) {
        if (count <= 0) {
            return string.Empty;
        }
        if (count >= 4) {
            count = 4;
        }
        return m_combinationCount_color[count - 1];
    }
}

/// <summary>
/// Effect handles for one cell; m_mgr supplies the parent transform and the position offset for
/// every object it spawns.
/// </summary>
public class PermutationFxData
{
    PermutationFxMgr m_mgr;
    public CellPosition m_pos;
    public GameObject m_fxObj;
    public GameObject m_rightFx;
    public GameObject m_topFx;

    public PermutationFxData(CellPosition pos, PermutationFxMgr mgr) {
        m_pos = pos;
        m_mgr = mgr;
    }

    public void ReleaseAllFx() {
        if (m_fxObj) {
            UnitySingleton<ObjectManager>.Instance.ReleaseObject(m_fxObj);
            m_fxObj = null;
        }
        SetTopFx(false);
        SetRightFx(false);
    }

    /// <summary>
    /// Creates the square on first use, then repositions and retints it on each call; when have is
    /// false it goes back to the pool.
    /// </summary>
    public void SetSelfFx(bool have, int combinationCount = 0) {
        if (have) {
            if (m_fxObj == null) {
                m_fxObj = UnitySingleton<ObjectManager>.Instance.InstantiateObject(EFxType.Fx_Combination);
                m_fxObj.transform.SetParent(m_mgr.m_fxParent);
            }
            if (m_fxObj) {
                m_fxObj.transform.localPosition = m_pos.m_localPosition + m_mgr.m_posOffset;
                PermutationFxSquare fx = m_fxObj.GetComponent<PermutationFxSquare>();
                if (fx) {
                    // The tint comes from TT2ControlCenter's m_combinationFxMgr; an empty or
                    // unparsable color string leaves the current tint unchanged.
                    string colorStr = TT2ControlCenter.Instance.m_combinationFxMgr.GetColorByCombinationCount(combinationCount);
                    if (!string.IsNullOrEmpty(colorStr)) {
                        Color color = Color.white;
                        if (ColorUtility.TryParseHtmlString(colorStr, out color)) {
                            fx.SetColor(color);
                        }
                    }
                }
            }
        }
        else {
            UnitySingleton<ObjectManager>.Instance.ReleaseObject(m_fxObj);
            m_fxObj = null;
        }
    }

    public void SetRightFx(bool have, int combinationCount = 0) {
        if (!have) {
            if (m_rightFx) {
                UnitySingleton<ObjectManager>.Instance.ReleaseObject(m_rightFx);
                m_rightFx = null;
            }
            return;
        }
        if (have) {
            if (m_rightFx == null) {
                m_rightFx = UnitySingleton<ObjectManager>.Instance.InstantiateObject(EFxType.Fx_Combination_Line);
                m_rightFx.transform.SetParent(m_mgr.m_fxParent);
            }
            if (m_rightFx) {
                m_rightFx.transform.rotation = Quaternion.Euler(Vector3.zero);
                // Unrotated and moved half a cell along +x, so the line sits on the edge between
                // this cell and its right neighbour.
                m_rightFx.transform.localPosition = m_pos.m_localPosition + new Vector3(MapData.m_cellWidth / 2f, 0, 0) + m_mgr.m_posOffset;
                PermutationFxLine fx = m_rightFx.GetComponent<PermutationFxLine>();
                if (fx) {
                    string colorStr = TT2ControlCenter.Instance.m_combinationFxMgr.GetColorByCombinationCount(combinationCount);
                    if (!string.IsNullOrEmpty(colorStr)) {
                        Color color = Color.white;
                        if (ColorUtility.TryParseHtmlString(colorStr, out color)) {
                            fx.SetColor(color);
                        }
                    }
                }
            }
        }
    }

    public void SetTopFx(bool have, int combinationCount = 0) {
        if (!have) {
            if (m_topFx) {
                UnitySingleton<ObjectManager>.Instance.ReleaseObject(m_topFx);
                m_topFx = null;
            }
            return;
        }
        if (have) {
            if (m_topFx == null) {
                m_topFx = UnitySingleton<ObjectManager>.Instance.InstantiateObject(EFxType.Fx_Combination_Line);
                m_topFx.transform.SetParent(m_mgr.m_fxParent);
            }
            if (m_topFx) {
                // Turned 90° about y and moved half a cell along +z, so the same line prefab lies
                // on the edge toward the top neighbour.
                m_topFx.transform.rotation = Quaternion.Euler(new Vector3(0, 90f, 0f));
                m_topFx.transform.localPosition = m_pos.m_localPosition + new Vector3(0, 0, MapData.m_cellWidth / 2f) + m_mgr.m_posOffset;
                PermutationFxLine fx = m_topFx.GetComponent<PermutationFxLine>();
                if (fx) {
                    string colorStr = TT2ControlCenter.Instance.m_combinationFxMgr.GetColorByCombinationCount(combinationCount);
                    if (!string.IsNullOrEmpty(colorStr)) {
                        Color color = Color.white;
                        if (ColorUtility.TryParseHtmlString(colorStr, out color)) {
                            fx.SetColor(color);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Spawns a one-shot particle burst at the cell, plays it, and passes its main duration to a
    /// CommonTimer whose callback returns the object to ObjectManager.
    /// </summary>
    public void ShowFirstFx() {
        GameObject firstFx = UnitySingleton<ObjectManager>.Instance.InstantiateObject(EFxType.Fx_Combination_First);
        if (firstFx) {
            firstFx.transform.localPosition = m_pos.m_localPosition;
            ParticleSystem ps = firstFx.GetComponent<ParticleSystem>();
            ps.Play();
            float time = ps.main.duration;
            new CommonTimer(time, null, false, () => {
                UnitySingleton<ObjectManager>.Instance.ReleaseObject(firstFx);
            });
        }
    }
}
