/*
 * Represents one map cell: it shows the floor prefab of the building on it and turns pointer input
 * into camera panning, cell clicks, and moving a building by long press or drag. StartMoveBuilding
 * spawns a floating copy of the building that follows the pointer, plus a highlight marker. On
 * each step, MoveBuilding raycasts to find the floor under the pointer and colors the marker.
 * EndMoveBuilding then sells, moves, swaps or cancels through TT2ControlCenter and releases
 * everything it spawned. m_dragFloor marks an active move and blocks a second start.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class FloorObj : TT2_MouseEventBase
{
    public FloorData m_data;

    /// <summary>
    /// Floor prefab instance shown under this cell, obtained from and released to ObjectManager; a
    /// base effect takes its place while a move is in progress.
    /// </summary>
    GameObject m_floorObj;

    ShopRayObjFx m_selectFloorFx;

    GameObject m_dragObjBuilding;
    Vector3 m_startScale;

    DoTweenData_Base m_tweenData;
    DragBuildingFx m_dragFx;

    /// <summary>
    /// Floor under the pointer during a move; null when the pointer is over nothing or over an
    /// object without FloorObj.
    /// </summary>
    FloorObj m_currentRayFloor;

    bool m_dragFloor;

    protected override float PressMaxTime
    {
        get
        {
            // The hold time for a press comes from the server constant table.
            return DICT_SERVER_CONSTANT.Para[25001].VALUE2;
        }
    }

    protected override bool ShowPressUI
    {
        get
        {
            return m_data != null && m_data.m_buildinData != null && m_data.m_buildinData.CanMove;
        }
    }

    public void Init(FloorData data)
    {
        m_data = data;

        // A long press can start a move in Select or Move_End state, while a drag also needs this
        // cell's building to be the selected one.
        m_onPress.AddListener(() =>
        {
            if (m_dragFloor)
            {
                return;
            }

            //add judge to can move or not
            m_dragFloor = m_data != null && m_data.m_buildinData != null && m_data.m_buildinData.CanMove &&
                        (TT2ControlCenter.Instance.m_buildingOperation.State == EBuildingOperationState.Select || TT2ControlCenter.Instance.m_buildingOperation.State == EBuildingOperationState.Move_End) &&
                        Singleton<GameSaver>.Instance.Recoder.m_systemValue.ContainsFunc(ETeacherOpenFunctionType.BuildingMove);

            if (m_dragFloor)
            {
                StartMoveBuilding();
                // MoveBuilding runs at once so the marker lands on the cell under the pointer
                // before any drag happens.
                MoveBuilding();
            }
        });
    }
    public void Reset()
    {
        Debugger.Log("[wei]重置地板");
        m_data = null;
        DestroyOldObj();
    }

    public void SetFloor(BuildingData_Base buildingData)
    {
        if (buildingData == null)
        {
            return;
        }
        // Init must have run first, since m_data is used here; the building is assigned before
        // CreateNewObj, which reads it to pick the prefab.
        DestroyOldObj();
        buildingData.UpdateFloor();
        m_data.SetBuilding(buildingData);
        CreateNewObj();
    }
    private void DestroyOldObj()
    {
        if (m_floorObj != null)
        {
            UnitySingleton<ObjectManager>.Instance.ReleaseObject(m_floorObj);
            m_floorObj = null;
        }
    }
    private void CreateNewObj()
    {
        if (m_data.m_buildinData != null)
        {
            string prefabPath = m_data.m_buildinData.m_BUILDING_DATA.m_floorPrefabPath;
            CreateNewObj(prefabPath);
        }
    }

    void CreateNewObj(string path)
    {
        m_floorObj = UnitySingleton<ObjectManager>.Instance.InstantiateObject(path);
        if (m_floorObj != null)
        {
            // Colliders on the prefab are stripped so a camera ray over the cell doesn't stop on a
            // child object that has no FloorObj.
            TT2Helper.TT2_RemoveComponents<Collider>(m_floorObj);

            m_floorObj.transform.SetParent(transform);
            m_floorObj.transform.localPosition = new Vector3(0.0f
                , m_data.m_buildinData.m_BUILDING_DATA.m_floorPos_Y_offset
                , 0.0f);
        }
    }

    protected override void OnPointerClick_Inherit(PointerEventData eventData)
    {
        TT2ControlCenter.Instance.HideBusinessman();

        // A click raises the cell event only when the cell holds a building flagged useful.
        if (m_data != null && m_data.m_buildinData != null && m_data.m_buildinData.m_useful)
        {
            GameSystem.EventMgr.TriggerEvent(new ClickCell_HandlerEventArgs(m_data.m_pos));
        }
    }

    protected override void OnBeginDrag_Inherit(PointerEventData eventData)
    {
        // A move is already running, for example from a long press, so a second start is skipped.
        if (m_dragFloor)
        {
            return;
        }

        //add judge to can move or not
        m_dragFloor = m_data != null && m_data.m_buildinData != null && m_data.m_buildinData.CanMove &&
        TT2ControlCenter.Instance.m_buildingOperation.State == EBuildingOperationState.Select &&
        TT2ControlCenter.Instance.m_buildingOperation.Building != null &&
        TT2Helper.EqualsPos(TT2ControlCenter.Instance.m_buildingOperation.Building.m_pos, m_data.m_buildinData.m_pos) &&
        Singleton<GameSaver>.Instance.Recoder.m_systemValue.ContainsFunc(ETeacherOpenFunctionType.BuildingMove);

        if (m_dragFloor)
        {
            StartMoveBuilding();
        }
    }
    protected override void OnDrag_Inherit(PointerEventData eventData)
    {
        if (m_dragFloor)
        {
            MoveBuilding();
        }
        else
        {
            // Without an active move, dragging across a cell pans the camera.
            TT2ControlCenter.Instance.m_cam.OnDragMove(eventData.delta);
        }
    }

    protected override void OnEndDrag_Inherit(PointerEventData eventData)
    {
        // Ends the move only while the control center is still in Move state; OnPointerUp covers
        // moves where m_dragFloor is set.
        if (TT2ControlCenter.Instance.m_buildingOperation.State == EBuildingOperationState.Move)
        {
            EndMoveBuilding(eventData);
        }
    }

    public override void OnPointerUp(PointerEventData eventData)
    {
        base.OnPointerUp(eventData);
        if (m_dragFloor)
        {
            EndMoveBuilding(eventData);
        }
    }

    void OnCamMove()
    {
        if (m_dragObjBuilding != null)
        {
            // Keeps the floating copy under the pointer, 1 unit in front of the camera, while the
            // camera moves.
            m_dragObjBuilding.transform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition + new Vector3(0.0f, 0.0f, 1.0f));
        }
    }

    void StartMoveBuilding()
    {
        TT2ControlCenter.Instance.StartMoveBuilding(m_data.m_buildinData);

        TT2ControlCenter.Instance.PlayerOperation(EPlayerOperationType.PressCell, 0, 0, m_data.m_buildinData.m_pos);

        GameObject selectObj = UnitySingleton<ObjectManager>.Instance.InstantiateObject(EFxType.Fx_SelectBuilding_1);
        if (selectObj)
        {
            TT2Helper.SetGameObjectActive(selectObj, true);
            m_selectFloorFx = selectObj.GetComponent<ShopRayObjFx>();
            // The marker is parked far away until MoveBuilding places it on a floor.
            m_selectFloorFx.transform.localPosition = new Vector3(1000, 1000, 1000);
            ParticleSystem particle = m_selectFloorFx.GetComponent<ParticleSystem>();
            if (particle)
            {
                particle.Play();
            }
        }

        m_dragObjBuilding = UnitySingleton<ObjectManager>.Instance.InstantiateObject(m_data.m_buildinData.m_BUILDING_DATA.m_prefabPath);
        TT2Helper.SetChildGameObject(m_dragObjBuilding, (partObj) =>
        {
            partObj.isStatic = false;
        });
        m_dragObjBuilding.transform.localPosition = Vector3.zero;
        // The copy is turned 180 degrees about Y and placed at the pointer 1 unit in front of the
        // camera. It is then scaled by m_localScale (0.005) to suit that short distance;
        // m_startScale keeps its original scale to restore before release.
        m_dragObjBuilding.transform.localRotation = Quaternion.Euler(0.0f, 180.0f, 0.0f);
        m_dragObjBuilding.transform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition + new Vector3(0.0f, 0.0f, 1.0f));
        m_startScale = m_dragObjBuilding.transform.localScale;
        m_tweenData = UnitySingleton<DoTweenSelf>.Instance.DoLocalRotate(m_dragObjBuilding.transform, 30.0f);
        m_dragObjBuilding.transform.localScale = m_dragObjBuilding.transform.localScale * m_localScale;
        // Colliders are removed so the camera ray in MoveBuilding passes through the copy to the
        // floors behind it.
        TT2Helper.TT2_RemoveComponents<Collider>(m_dragObjBuilding);

        m_dragFx = m_dragObjBuilding.GetComponentInChildren<DragBuildingFx>();
        if (m_dragFx != null)
        {
            // The copy's drag effect stays hidden while it floats and is shown again just before
            // release in EndMoveBuilding.
            m_dragFx.Hide();
        }

        // While moving, this cell shows a base effect in place of its floor prefab;
        // EndMoveBuilding restores the prefab.
        DestroyOldObj();
        CreateNewObj(FxPath.GetFxPath(EFxType.base1));
        // Unsubscribed at the end of EndMoveBuilding.
        TT2ControlCenter.Instance.m_cam.m_onCameraMove += OnCamMove;
    }

    float m_localScale = 0.005f;
    void MoveBuilding()
    {
        if (m_dragObjBuilding != null)
        {
            m_dragObjBuilding.transform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition + new Vector3(0.0f, 0.0f, 1.0f));
        }

        GameObject rayObj = TT2Helper.Get3DCameraRayObj();
        if (rayObj == null)
        {
            // Pointer over nothing: the target is forgotten and the marker hidden, so a drop here
            // only ends the move.
            m_currentRayFloor = null;
            if (m_selectFloorFx != null)
            {
                TT2Helper.SetGameObjectActive(m_selectFloorFx.gameObject, false);
            }
            return;
        }

        FloorObj rayFloor = rayObj.GetComponent<FloorObj>();

        if (rayFloor == null)
        {
            m_currentRayFloor = null;
            if (m_selectFloorFx != null)
            {
                TT2Helper.SetGameObjectActive(m_selectFloorFx.gameObject, false);
            }
            return;
        }

        // The marker is recolored and moved only when the target cell changes, not on every drag
        // step.
        bool changeFloor = false;
        if (m_currentRayFloor == null)
        {
            m_currentRayFloor = rayFloor;
            changeFloor = true;
        }
        else if (!TT2Helper.EqualsPos(m_currentRayFloor.m_data.m_pos, rayFloor.m_data.m_pos))
        {
            m_currentRayFloor = rayFloor;
            changeFloor = true;
        }

        if (changeFloor && m_selectFloorFx != null)
        {
            BuildingData_Base buildingData = m_currentRayFloor.m_data.m_buildinData;
            // Green for a big plot or a movable building, red otherwise, matching the move and
            // swap cases in EndMoveBuilding.
            if (buildingData.m_BUILDING_DATA.m_type == EBuildingType.Big ||
                buildingData.CanMove
                )
            {
                m_selectFloorFx.ChangeColor(EShopRayObjColor.green);
            }
            else
            {
                m_selectFloorFx.ChangeColor(EShopRayObjColor.red);
            }
            m_selectFloorFx.transform.localPosition = m_currentRayFloor.m_data.m_pos.m_localPosition;
            TT2Helper.SetGameObjectActive(m_selectFloorFx.gameObject, true);
        }
    }

    void EndMoveBuilding(PointerEventData eventData)
    {
        // Read before the control center ends the move, then used afterwards for selling, moving
        // or swapping.
        BuildingData_Base building = TT2ControlCenter.Instance.m_buildingOperation.Building;

        TT2ControlCenter.Instance.EndMoveBuilding();

        // Swaps the base effect back for the floor prefab of whatever building this cell now
        // holds.
        DestroyOldObj();
        CreateNewObj();

        if (m_tweenData != null)
        {
            m_tweenData.Stop();
            m_tweenData = null;
        }

        if (m_selectFloorFx != null)
        {
            TT2Helper.SetGameObjectActive(m_selectFloorFx.gameObject, true);
            m_selectFloorFx.ChangeColor(EShopRayObjColor.green);
            UnitySingleton<ObjectManager>.Instance.ReleaseObject(m_selectFloorFx.gameObject);
            m_selectFloorFx = null;
        }

        if (m_dragObjBuilding != null)
        {
            // Restores the scale shrunk in StartMoveBuilding before the copy is released.
            m_dragObjBuilding.transform.localScale = m_startScale;
            UnitySingleton<ObjectManager>.Instance.ReleaseObject(m_dragObjBuilding);
            m_dragObjBuilding = null;

            if (m_dragFx != null)
            {
                m_dragFx.Show();
                m_dragFx = null;
            }
        }

        if (eventData.pointerEnter != null && eventData.pointerEnter.GetComponent<UITrash>() != null)//放到垃圾桶回收
        {
            TT2ControlCenter.Instance.SellBuilding(building);
        }
        else if (m_currentRayFloor != null && m_currentRayFloor.m_data != null)
        {
            // Reached only when the drop ended over a floor; a drop over nothing runs neither
            // branch, leaving just the control center's EndMoveBuilding.
            CellPosition pos = m_currentRayFloor.m_data.m_buildinData.m_pos;
            BuildingData_Base buildingData = TT2ControlCenter.Instance.m_mapData.GetBuildingData(pos);

            if (building != null && buildingData != null && !TT2Helper.EqualsPos(buildingData.m_pos, building.m_pos)) //是建筑 且 两个位置不相等
            {
                if (buildingData.m_BUILDING_DATA.m_type == EBuildingType.Big)//放到大地块上
                {
                    TT2ControlCenter.Instance.MoveBuilding(building, buildingData);
                }
                else if (TT2ControlCenter.Instance.m_teacherMgr.IsTeaching &&
                    TT2ControlCenter.Instance.m_teacherMgr.m_TEACHER.TYPE == 35
                    ) //在引导教学时, 不允许互换位置
                {
                    TT2ControlCenter.Instance.PlayerOperation(EPlayerOperationType.CancelMoveBuilding);
                }
                else if (buildingData.CanMove)   //放到可移动的小地块上 (交换两个小地块)
                {
                    TT2ControlCenter.Instance.ExchangeBuilding(building, buildingData);
                }
                else
                {
                    UnitySingleton<AudioClipManager>.Instance.PlayAudio(AudioClipScene.Error);
                }
            }
            else
            {
                TT2ControlCenter.Instance.PlayerOperation(EPlayerOperationType.CancelMoveBuilding);    //放回原位置
            }
        }

        // Clears the move so the next press or drag can start a new one.
        m_currentRayFloor = null;
        m_dragFloor = false;

        TT2ControlCenter.Instance.m_cam.m_onCameraMove -= OnCamMove;
    }

    public void PlayTween_Uplift()
    {
        // Tweens from the current local position to that position plus the building manager's
        // uplift offset, following its curve.
        UnitySingleton<DoTweenSelf>.Instance.DoLocalMove(transform
            , transform.localPosition + TT2ControlCenter.Instance.m_buildingMgr.m_upliftPosition
            , TT2ControlCenter.Instance.m_buildingMgr.m_upliftCurve);
    }
}

/// <summary>
/// Pairs a cell position with the building on it; FloorObj reads both, and SetFloor replaces the
/// building.
/// </summary>
public class FloorData
{
    public CellPosition m_pos;
    public BuildingData_Base m_buildinData;

    public FloorData(CellPosition pos)
    {
        m_pos = pos;
    }

    public void SetBuilding(BuildingData_Base buildingData)
    {
        m_buildinData = buildingData;
    }
}
