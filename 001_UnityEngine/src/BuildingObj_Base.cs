/*
 * Scene-side object for one building. Init stores the data and places a root transform at the cell
 * under the map parent. It then builds the model with CreateModel, runs the OnInit hook, and plays
 * a buff effect from each opening skill building whose range covers the building.
 * StartSelectBuilding and EndSelectBuilding lift and return the model with tweens, guarded by
 * m_stateType; StartMove and EndMove hide and show the root during a drag. ChangeBuildingObjState
 * keeps at most one of four particle effects alive, each fetched from ObjectManager and released
 * back to it. Subclasses change behaviour through the virtual effect types, OnInit, Update,
 * SelectCanUpBuilding and OnAroundBuildingChange.
 */
using UnityEngine;

/// <summary>
/// 建筑物数据基类
/// </summary>
public abstract class BuildingObj_Base
{
    /// <summary>
    /// 建筑当前状态
    /// </summary>
    public enum EBuildingObjState
    {
        /// <summary>
        /// 空
        /// </summary>
        None,
        /// <summary>
        /// 工作
        /// </summary>
        Work,
        /// <summary>
        /// 不工作
        /// </summary>
        NotWork,
        /// <summary>
        /// 加速
        /// </summary>
        SpeedUp,
        /// <summary>
        /// 增产
        /// </summary>
        ProductionUp,
    }

    public BuildingData_Base m_buildingData;

    /// <summary>
    /// Set to startMove while the model is lifted for selection and back to normal when selection
    /// ends.
    /// </summary>
    public EBuildingBaseState m_stateType = EBuildingBaseState.normal;
    public AnimationCurve m_startMoveCurve;
    public Vector3 m_moveOffset;
    /// <summary>
    /// Target of the selection lift, copied from the building manager's offset in Init.
    /// </summary>
    private Vector3 m_moveTargetPos;
    /// <summary>
    /// The running tween handles are kept so they can be stopped before a new tween starts on the
    /// same transform.
    /// </summary>
    private DoTweenData_Base m_startMoveData;
    private DoTweenData_Base m_endMoveData;
    private DoTweenData_Base m_rotateData;

    public Transform m_buildingRootTf = null;
    // 物体
    public GameObject m_buildingObj = null;

    // 标记位置的状态子物体
    public Transform m_combinateCountTf;

    /// <summary>
    /// Released through ObjectManager in OnDestroy.
    /// </summary>
    public GameObject m_9Combination;

    /// <summary>
    /// 选中建筑Fx路径
    /// </summary>
    public virtual EFxType SelectBuildingFxPath
    {
        get { return EFxType.Fx_SelectBuilding; }
    }

    /// <summary>
    /// 选中建筑范围Fx路径
    /// </summary>
    public virtual EFxType SelectBuildingAreaFxPath
    {
        get { return EFxType.Fx_SelectBuilding_House_Floor; }
    }

    public EBuildingObjState m_objState = EBuildingObjState.None;

    /// <summary>
    /// Each effect field is non-null only while its effect is active; the Stop methods release the
    /// effect and clear the field.
    /// </summary>
    protected ParticleSystem m_notWorkFx;

    protected ParticleSystem m_workFx;

    protected ParticleSystem m_speedUpFx;

    protected ParticleSystem m_productionUpFx;

    public void Init(BuildingData_Base buildingData, Transform mapParent)
    {
        m_buildingData = buildingData;

        m_moveOffset = TT2ControlCenter.Instance.m_buildingMgr.m_moveOffset;
        m_startMoveCurve = TT2ControlCenter.Instance.m_buildingMgr.m_startMoveCurve;

        m_moveTargetPos = m_moveOffset;

        // The root is named from the position's ToString; for cell (1,2) the name is
        // "pos_(1,2),2".
        m_buildingRootTf = new GameObject(string.Format("pos_{0}", m_buildingData.m_pos)).transform;

        m_buildingRootTf.SetParent(mapParent);
        m_buildingRootTf.localPosition = m_buildingData.m_pos.m_localPosition;
        // 创建模型
        CreateModel();

        OnInit();

        // 接去掉的时候已经生成的时候，播放Fx
        foreach (var busy in TT2ControlCenter.Instance.m_mapData.m_buildingDatas)
        {
            if (busy.m_BUILDING_DATA.m_type != EBuildingType.Skill)
            {
                continue;
            }
            var busySkillData = busy as BuildingData_Skill;
            // 播放中的建筑不为null且在范围内
            if (busySkillData.m_stateMgr.State != ESkillBuildingState.SkillOpening
                || !TT2Helper.InRange(busySkillData.m_pos, m_buildingData.m_pos, busySkillData.SelectBuildingAreaRange))
            {
                continue;
            }
            // 建筑物中便利
            EBuildingType type = EBuildingType.Space;
            // Hospital and Park map to Factory; School and others stay Space and play nothing.
            switch (busySkillData.m_BUILDING_DATA.m_skillBuildingType)
            {
                case ESKillBuildingType.Hospital:
                case ESKillBuildingType.Park:
                    type = EBuildingType.Factory;
                    break;
            }

            // Only a building whose own type is Factory shows the buff effect.
            if (type != EBuildingType.Space && type == m_buildingData.m_BUILDING_DATA.m_type)
            {
                // 展示效果
                TT2ControlCenter.Instance
                    .PlayAddBuffValueFx(busySkillData.m_pos
                        , m_buildingData.m_pos
                        , busySkillData.m_BUILDING_DATA.m_skillBuildingType
                        , null);
            }
        }
    }

    protected virtual void OnInit()
    { }

    public virtual void Update()
    { }

    protected virtual bool SelectCanUpBuilding
    {
        get
        {
            return true;
        }
    }

    public void StartSelectBuilding()
    {
        // 设置状态
        if (m_buildingObj == null || !SelectCanUpBuilding)
        {
            return;
        }
        // A repeated start while the model is already lifted does not restart the tweens.
        if (m_stateType != EBuildingBaseState.startMove)
        {
            m_stateType = EBuildingBaseState.startMove;
            if (m_startMoveData != null)
            {
                m_startMoveData.Stop();
            }
            if (m_endMoveData != null)
            {
                m_endMoveData.Stop();
            }
            // Stops both move tweens before starting the lift, so only one tween moves the model.
            m_startMoveData = UnitySingleton<DoTweenSelf>.Instance.DoLocalMove(m_buildingObj.transform, m_moveTargetPos, m_startMoveCurve);


            if (m_rotateData != null)
            {
                m_rotateData.Stop();
            }
            m_rotateData = UnitySingleton<DoTweenSelf>.Instance.DoLocalRotate(m_buildingObj.transform, 30);
        }
    }

    public void EndSelectBuilding()
    {
        // Ends only a selection that was started; otherwise the call is ignored.
        if (m_stateType == EBuildingBaseState.startMove)
        {
            m_stateType = EBuildingBaseState.normal;
            if (m_startMoveData != null)
            {
                m_startMoveData.Stop();
            }
            if (m_endMoveData != null)
            {
                m_endMoveData.Stop();
            }
            if (m_buildingObj != null)
            {
                m_endMoveData = UnitySingleton<DoTweenSelf>.Instance.DoLocalMove(m_buildingObj.transform, Vector3.zero, m_startMoveCurve);
                // The rotation snaps back to 180 on Y instead of tweening, the facing that
                // CreateModel gives to non-space buildings.
                m_buildingObj.transform.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));
            }

            if (m_rotateData != null)
            {
                m_rotateData.Stop();
            }
        }
    }

    /// <summary>
    /// 开始拖拽建筑物
    /// </summary>
    public void StartMove()
    {
        // Unity's bool check on the Transform is also false for a destroyed object.
        if (m_buildingRootTf)
        {
            TT2Helper.SetGameObjectActive(m_buildingRootTf.gameObject, false);
        }
    }

    /// <summary>
    /// 结束拖拽建筑物
    /// </summary>
    public void EndMove()
    {
        if (m_buildingRootTf)
        {
            TT2Helper.SetGameObjectActive(m_buildingRootTf.gameObject, true);
        }
    }

    protected virtual EFxType NotWorkFxType
    {
        get
        {
            return EFxType.Fx_NotToWork;
        }
    }

    protected virtual EFxType WorkFxType
    {
        get
        {
            return EFxType.None;
        }
    }

    protected virtual EFxType SpeedUpFxType
    {
        get
        {
            return EFxType.None;
        }
    }

    protected virtual EFxType ProductionUp
    {
        get
        {
            return EFxType.None;
        }
    }

    /// <summary>
    /// 改变建筑状态物体状态
    /// </summary>
    public void ChangeBuildingObjState(EBuildingObjState state)
    {
        // Setting the current state again does nothing, so its effect is not restarted.
        if (state == m_objState)
        {
            return;
        }
        m_objState = state;
        // Each state keeps only its own effect and stops the other three; None stops all four.
        switch (m_objState)
        {
            case EBuildingObjState.None:
                StopNotWorkFx();
                StopWorkFx();
                StopSpeedUpFx();
                StopProductionUpFx();
                break;
            case EBuildingObjState.NotWork:
                CreateNotWorkFx();
                StopWorkFx();
                StopSpeedUpFx();
                StopProductionUpFx();
                break;
            case EBuildingObjState.Work:
                StopNotWorkFx();
                CreateWorkFx();
                StopSpeedUpFx();
                StopProductionUpFx();
                break;
            case EBuildingObjState.SpeedUp:
                StopNotWorkFx();
                StopWorkFx();
                CreateSpeedUpFx();
                StopProductionUpFx();
                break;
            case EBuildingObjState.ProductionUp:
                StopNotWorkFx();
                StopWorkFx();
                StopSpeedUpFx();
                CreateProductionUpFx();
                break;
            default:
                break;
        }
    }
    protected void CreateNotWorkFx()
    {
        // Creates the effect only if none exists and the subclass gives a type; an existing effect
        // is replayed if it has stopped.
        if (m_notWorkFx == null && NotWorkFxType != EFxType.None)
        {
            // 不工作 特效需要调整层级
            var fx = UnitySingleton<ObjectManager>.Instance.InstantiateObject(NotWorkFxType);
            m_notWorkFx = fx.GetComponent<ParticleSystem>();
            // Uses the cell's map-local position rather than a position under the building root.
            m_notWorkFx.transform.localPosition = m_buildingData.m_pos.m_localPosition;
            m_notWorkFx.transform.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));
            m_notWorkFx.Play();
        }
        else if (m_notWorkFx != null)
        {
            if (!m_notWorkFx.isPlaying)
            {
                m_notWorkFx.Play();
            }
        }
    }

    protected virtual void StopNotWorkFx()
    {
        if (m_notWorkFx != null)
        {
            UnitySingleton<ObjectManager>.Instance.ReleaseObject(m_notWorkFx.gameObject, 3, false, true);
            m_notWorkFx = null;
        }
    }
    protected void CreateWorkFx()
    {
        if (m_workFx == null && WorkFxType != EFxType.None)
        {
            var fx = UnitySingleton<ObjectManager>.Instance.InstantiateObject(WorkFxType);
            m_workFx = fx.GetComponent<ParticleSystem>();
            m_workFx.transform.localPosition = m_buildingData.m_pos.m_localPosition;
            m_workFx.transform.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));
            m_workFx.Play();
        }
        else if (m_workFx != null)
        {
            if (!m_workFx.isPlaying)
            {
                m_workFx.Play();
            }
        }
    }

    protected virtual void StopWorkFx()
    {
        if (m_workFx != null)
        {
            UnitySingleton<ObjectManager>.Instance.ReleaseObject(m_workFx.gameObject, 3, false, true);
            m_workFx = null;
        }
    }
    protected void CreateSpeedUpFx()
    {
        if (m_speedUpFx == null && SpeedUpFxType != EFxType.None)
        {
            var fx = UnitySingleton<ObjectManager>.Instance.InstantiateObject(SpeedUpFxType);
            // If instantiation yields nothing, the field stays null and the next call tries again.
            if (fx)
            {
                m_speedUpFx = fx.GetComponent<ParticleSystem>();
                m_speedUpFx.transform.localPosition = m_buildingData.m_pos.m_localPosition;
                m_speedUpFx.transform.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));
                m_speedUpFx.Play();
            }
        }
        else if (m_speedUpFx != null)
        {
            if (!m_speedUpFx.isPlaying)
            {
                m_speedUpFx.Play();
            }
        }
    }

    protected virtual void StopSpeedUpFx()
    {
        if (m_speedUpFx != null)
        {
            UnitySingleton<ObjectManager>.Instance.ReleaseObject(m_speedUpFx.gameObject, 3, false, true);
            m_speedUpFx = null;
        }
    }

    protected void CreateProductionUpFx()
    {
        if (m_productionUpFx == null && ProductionUp != EFxType.None)
        {
            var fx = UnitySingleton<ObjectManager>.Instance.InstantiateObject(ProductionUp);
            if (fx)
            {
                m_productionUpFx = fx.GetComponent<ParticleSystem>();
                m_productionUpFx.transform.localPosition = m_buildingData.m_pos.m_localPosition;
                m_productionUpFx.transform.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));
                m_productionUpFx.Play();
            }
        }
        else if (m_productionUpFx != null)
        {
            if (!m_productionUpFx.isPlaying)
            {
                m_productionUpFx.Play();
            }
        }
    }

    protected virtual void StopProductionUpFx()
    {
        if (m_productionUpFx != null)
        {
            UnitySingleton<ObjectManager>.Instance.ReleaseObject(m_productionUpFx.gameObject, 3, false, true);
            m_productionUpFx = null;
        }
    }

    public virtual void OnAroundBuildingChange()
    { }

    public void PlayTween_Uplift()
    {
        if (m_buildingObj != null)
        {
            // Adds the manager's uplift offset to the current local position, so each call moves
            // the model from wherever it is.
            UnitySingleton<DoTweenSelf>.Instance
                    .DoLocalMove(m_buildingObj.transform
                            , m_buildingObj.transform.localPosition + TT2ControlCenter.Instance.m_buildingMgr.m_upliftPosition
                            , TT2ControlCenter.Instance.m_buildingMgr.m_upliftCurve);
        }
    }

    public void CreateModel()
    {
        // Releases the previous model first, so CreateModel can rebuild the model when PrefabPath
        // changes, as a wasteland plot's does with its state.
        if (m_buildingObj != null)
        {
            UnitySingleton<ObjectManager>.Instance.ReleaseObject(m_buildingObj, 3, false, true);
            m_buildingObj = null;
        }
        
        // An empty path leaves m_buildingObj null, so the selection methods then return early.
        if (!string.IsNullOrEmpty(m_buildingData.PrefabPath))
        {
            m_buildingObj = UnitySingleton<ObjectManager>.Instance.InstantiateObject(m_buildingData.PrefabPath, true);
            if (m_buildingObj != null)
            {
                // Prefixes the grid coordinates, e.g. "(1,2) " followed by the prefab's own name.
                m_buildingObj.name = string.Format("({0},{1}) {2}"
                    , m_buildingData.m_pos.x
                    , m_buildingData.m_pos.z
                    , m_buildingObj.name);
                TT2Helper.SetGameObjectActive(m_buildingObj, true);
                m_buildingObj.transform.SetParent(m_buildingRootTf);
                m_buildingObj.transform.localPosition = Vector3.zero;
                m_buildingObj.transform.localScale = Vector3.one;
                TT2Helper.SetStatic(m_buildingObj, false);
                // Space and Wasteland models get a random rotation; all other types face 180 on Y.
                switch (m_buildingData.m_BUILDING_DATA.m_type)
                {
                    case EBuildingType.Space:
                    case EBuildingType.Wasteland:
                        TT2Helper.TransformRandomRotate(m_buildingObj.transform);
                            break;
                    default:
                        m_buildingObj.transform.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));
                        break;
                }
                // 删掉碰撞体
                TT2Helper.TT2_RemoveComponents<Collider>(m_buildingObj);

                // The child named "Transform" becomes the marker for the combination count
                // display.
                m_combinateCountTf = TransformHelper.FindChildWithName(m_buildingObj.transform, "Transform");

            }
        }
    }

    /// <summary>
    /// Releases all four effects and the 9-combination object through ObjectManager.
    /// </summary>
    public void OnDestroy()
    {
        StopNotWorkFx();
        StopWorkFx();
        StopSpeedUpFx();
        StopProductionUpFx();

        if (m_9Combination)
        {
            UnitySingleton<ObjectManager>.Instance.ReleaseObject(m_9Combination, 3, false, true);
            m_9Combination = null;
        }
    }
}
