/*
 * Shows a building selection as particle effects under m_selectFxParent: a marker on the selected
 * building, an edge effect on each outer side of the selected range, and, for a house, a resource
 * marker and arcing arrow toward each factory where its people work. Effects come from
 * ObjectManager and are kept in fields so CancelSelect can stop the arrows and return every
 * effect.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BuildingOperation_SelectBuildingFx : MonoBehaviour {
    public Transform m_selectFxParent;

    ParticleSystem m_selectBuildingFx;
    List<GameObject> m_arroundFxObjs = new List<GameObject>();
    public void SelectBuilding(ClickBuildingRes res) {
        if (res == null) {
            return;
        }

        var select = res.m_select;
        // The marker is created only when none exists, so a new selection needs CancelSelect
        // first, as ReSelectBuilding does, or the marker stays where it was.
        if (m_selectBuildingFx == null) {
            var fxObj = UnitySingleton<ObjectManager>.Instance.InstantiateObject(EFxType.Fx_SelectBuilding_1);
            if (fxObj) {
                fxObj.transform.SetParent(m_selectFxParent);
                fxObj.transform.localPosition = select.m_pos.m_localPosition;

                m_selectBuildingFx = fxObj.GetComponent<ParticleSystem>();
                if (m_selectBuildingFx) {
                    m_selectBuildingFx.Play();
                }
            }
        }
        var directions = new List<ESelectBuilding>();
        foreach (var r in res.m_selectRange) {
            directions.Clear();
            // A side gets an edge effect when it has no neighbour or the neighbour lies outside
            // the range, so the effects outline the range: a one-cell range gets four edges, two
            // side-by-side cells get six.
            if (r.m_leftBuilding == null || !res.m_selectRange.Contains(r.m_leftBuilding)) {
                directions.Add(ESelectBuilding.left);
            }
            if (r.m_rightBuilding == null || !res.m_selectRange.Contains(r.m_rightBuilding)) {
                directions.Add(ESelectBuilding.right);
            }
            if (r.m_bottomBuilding == null || !res.m_selectRange.Contains(r.m_bottomBuilding)) {
                directions.Add(ESelectBuilding.bottom);
            }
            if (r.m_topBuilding == null || !res.m_selectRange.Contains(r.m_topBuilding)) {
                directions.Add(ESelectBuilding.top);
            }
            if (directions.Count > 0) {
                foreach (var d in directions) {
                    var fxObj = UnitySingleton<ObjectManager>.Instance.InstantiateObject(EFxType.Fx_SelectBuilding_House_Floor);
                    if (fxObj) {
                        m_arroundFxObjs.Add(fxObj);
                        var fx = fxObj.GetComponent<ParticleSystem>();
                        fx.transform.SetParent(m_selectFxParent);
                        fx.transform.position = r.m_pos.m_localPosition;
                        // Each edge is turned about the vertical axis by 90 degrees times the
                        // direction's enum value.
                        fx.transform.localRotation = Quaternion.Euler(new Vector3(0, 90, 0) * (int)d);
                    }
                }
            }
        }
        // Only houses produce influences, and each influence is rechecked against the house's work
        // places before its marker and arrow are made.
        if (res.m_influences.Count > 0) {
            if (select.m_BUILDING_DATA.m_type == EBuildingType.House) {
                var selectHouse = select as BuildingData_House;
                foreach (var r in res.m_influences) {
                    var workPlaces = selectHouse.m_housePeople.m_workPlaces;
                    if (workPlaces.Exists(x => TT2Helper.EqualsPos(x.m_building.m_pos, r.m_pos))) {
                        var fxResObj = UnitySingleton<ObjectManager>.Instance.InstantiateObject(EFxType.Fx_SelectBuilding_House_Res);
                        if (fxResObj) {
                            m_arroundFxObjs.Add(fxResObj);
                            fxResObj.transform.SetParent(m_selectFxParent);
                            fxResObj.transform.position = r.m_pos.m_localPosition;
                        }
                        var fxArrowObj = UnitySingleton<ObjectManager>.Instance.InstantiateObject(EFxType.Fx_Arrow);
                        if (fxArrowObj) {
                            m_arroundFxObjs.Add(fxArrowObj);
                            fxArrowObj.transform.SetParent(m_selectFxParent);
                            fxArrowObj.transform.position = new Vector3(0, -10000);
                            var arrowScript = fxArrowObj.GetComponent<ArrowParabola>();
                            if (arrowScript) {
                                // The arrow is given its start at the selected house and its end
                                // at the factory.
                                arrowScript.SetData(select.m_pos.m_localPosition, r.m_pos.m_localPosition);
                            }
                        }
                    }
                }
            }
        }
    }

    public void ReSelectBuilding(ClickBuildingRes res) {
        CancelSelect();
        SelectBuilding(res);
    }


    /// <summary>
    /// Arrows are stopped before release, and the marker and the surrounding effects are returned
    /// under different object types; clearing the list afterwards keeps a later cancel from
    /// releasing them twice.
    /// </summary>
    public void CancelSelect() {
        if (m_selectBuildingFx != null) {
            UnitySingleton<ObjectManager>.Instance.ReleaseObject(m_selectBuildingFx.gameObject, (int)ObjectManager.EObjectType.E_3D_EFFECT);
            m_selectBuildingFx = null;
        }

        foreach (var obj in m_arroundFxObjs) {
            if (obj != null) {
                var arrowScript = obj.GetComponent<ArrowParabola>();
                if (arrowScript) {
                    arrowScript.Stop();
                }
                UnitySingleton<ObjectManager>.Instance.ReleaseObject(obj, (int)ObjectManager.EObjectType.E_3D_EFFECT_BUILDING_HIGHLIGHT);
            }
        }
        m_arroundFxObjs.Clear();
    }

}
