/*
 * Tracks whether the player has no building in hand, one selected or one being moved, and turns
 * each click into a ClickBuildingRes describing the selection. The three state objects live in a
 * dictionary for the operation's lifetime, and the active one holds the building. The result
 * object is shared and reset on every click, so callers must read it before the next
 * ClickBuilding.
 */
using System;
using System.Collections.Generic;
using UnityEngine;



public class BuildingOperation {

    public BuildingOperationStateBase m_currentState;
    public EBuildingOperationState State { get { return m_currentState.State; } }

    public BuildingData_Base Building { get { return m_currentState.m_building; } }

    Dictionary<EBuildingOperationState, BuildingOperationStateBase> m_state = new Dictionary<EBuildingOperationState, BuildingOperationStateBase>
    {
        {EBuildingOperationState.Normal,new BuildingOperation_Normal()},
        {EBuildingOperationState.Select,new BuildingOperation_Select()},
        {EBuildingOperationState.Move,new BuildingOperation_Move()},
    };

    ClickBuildingRes res = new ClickBuildingRes();

    public BuildingOperation() {
        ChangeState(EBuildingOperationState.Normal);
    }

    /// <summary>
    /// A null click returns a reset result of type None. From Normal a click selects; in Select,
    /// clicking the building at the same position cancels and any other building reselects; while
    /// moving, clicks are ignored and the result stays None.
    /// </summary>
    public ClickBuildingRes ClickBuilding(BuildingData_Base building) {
        res.Reset();

        if (building == null) {
            return res;
        }

        switch (State) {
            case EBuildingOperationState.Normal:
                res.m_resType = EClickBuildingResType.SelectNewBuilding;
                SelectBuilding(res, building);
                ChangeState(EBuildingOperationState.Select, building);
                break;
            case EBuildingOperationState.Select:
                if (m_currentState.m_building != null) {
                    if (m_currentState.m_building.m_pos.Equals(building.m_pos)) {
                        res.m_resType = EClickBuildingResType.CancelSelect;
                        CancelSelectBuilding();
                        ChangeState(EBuildingOperationState.Normal);
                    }
                    else {
                        res.m_resType = EClickBuildingResType.ReSelectBuilding;
                        SelectBuilding(res, building);

                        ChangeState(EBuildingOperationState.Select, building);
                    }
                }
                break;
            case EBuildingOperationState.Move:
                break;
        }
        return res;
    }

    /// <summary>
    /// Repeating the current state runs no exit or enter; in Select it only swaps the held
    /// building, which is how reselecting works. A real change exits the old state, clearing its
    /// building, before the new state is entered with the given building.
    /// </summary>
    void ChangeState(EBuildingOperationState state, BuildingData_Base building = null) {
        if (m_currentState != null && State == state) {
            if (State == EBuildingOperationState.Select) {
                m_currentState.SetBuilding(building);
            }

            return;
        }

        if (m_currentState != null) {
            m_currentState.ExitState();
            m_currentState = null;
        }
        m_currentState = m_state[state];
        if (m_currentState != null) {
            m_currentState.EnterState(building);
        }
        Debugger.Log("[kai]当前建筑操作状态:{0}", State);
    }

    /// <summary>
    /// Fills the result with the cells the map returns for the building's selection range, which is
    /// zero for the base building. For a house, factories in that range where its people work are
    /// also listed as influences.
    /// </summary>
    void SelectBuilding(ClickBuildingRes res, BuildingData_Base selectBuilding) {
        if (selectBuilding == null) {
            return;
        }

        res.m_select = selectBuilding;

        var range = TT2ControlCenter.Instance.m_mapData.GetArea(selectBuilding.m_pos, selectBuilding.SelectBuildingAreaRange);
        if (range != null) {
            foreach (var r in range) {
                res.m_selectRange.Add(r);

                if (selectBuilding.m_BUILDING_DATA.m_type == EBuildingType.House && r.m_BUILDING_DATA.m_type == EBuildingType.Factory) {
                    var curHouse = selectBuilding as BuildingData_House;
                    var workPlaces = curHouse.m_housePeople.m_workPlaces;
                    if (workPlaces.Exists(x => TT2Helper.EqualsPos(x.m_building.m_pos, r.m_pos))) {
                        res.m_influences.Add(r);
                    }
                }
            }
        }
    }
    public void CancelSelectBuilding() {
        ChangeState(EBuildingOperationState.Normal);
    }

    public void StartMoveBuilding(BuildingData_Base building) {
        ChangeState(EBuildingOperationState.Move, building);
    }

    public void EndMoveBuilding() {
        ChangeState(EBuildingOperationState.Normal);
    }
}

public class ClickBuildingRes {
    public EClickBuildingResType m_resType;
    public BuildingData_Base m_select;
    public List<BuildingData_Base> m_selectRange = new List<BuildingData_Base>();
    public List<BuildingData_Base> m_influences = new List<BuildingData_Base>();

    public void Reset() {
        m_resType = EClickBuildingResType.None;
        m_select = null;
        m_selectRange.Clear();
        m_influences.Clear();
    }
}
