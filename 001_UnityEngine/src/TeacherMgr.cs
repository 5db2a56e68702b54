/*
 * Runs a tutorial built from table data. Each TEACHER_DATA entry in DICT_TEACHER.Para is one step.
 * StartTeacher looks at the step's TYPE and either starts a guiding coroutine or ends the step at
 * once. EndTeacher grants the step's rewards and unlocked functions, records completion in the
 * save and starts NEXT_ID, so steps run as a chain until an id of zero or below. Only one step is
 * current at a time, held in m_TEACHER, and the coroutines block on WaitUntil conditions that are
 * mostly boolean flags, raised by the event handlers or CheckTeacherMission and cleared by the
 * coroutine that consumed them. InitSelf starts the first step on a new save or resumes a step
 * saved as Working.
 */
using DG.Tweening;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// Collects the items granted by one EndTeacher call; TeacherMgr keeps a single instance and resets
/// it on every call rather than allocating a new one.
/// </summary>
public class EndTeacherRes
{
    public List<ItemData> m_rewards = new List<ItemData>();
    public void Reset()
    {
        m_rewards.Clear();
    }
}

public class TeacherMgr : UIBase, IInitSelf
{
    #region events
    /// <summary>
    /// Registers the event handlers below; the handlers only raise flags, and the coroutine that is
    /// waiting for each flag does the actual guiding.
    /// </summary>
    protected override SysEventData[] GetUIEventMap()
    {
        return new SysEventData[]{
            new SysEventData(EEventType.Teacher_OpenBriefcase,new GameEventHandle(Teacher_OpenBriefcase)),
            new SysEventData(EEventType.Teacher_CloseBriefcaseReward,new GameEventHandle(Teacher_CloseBriefcaseReward)),
            new SysEventData(EEventType.Teacher_ClickMarketItem,new GameEventHandle(Teacher_ClickMarketItem)),
            new SysEventData(EEventType.Teacher_ClickMarketAdd1Btn,new GameEventHandle(Teacher_ClickMarketAdd1Btn)),
            new SysEventData(EEventType.Teacher_ClickMarketBuyPopoutComfirmBtn,new GameEventHandle(Teacher_ClickMarketBuyPopoutComfirmBtn)),
            new SysEventData(EEventType.Teacher_ClickFactoryHarvest,new GameEventHandle(Teacher_ClickFactoryHarvest)),
            new SysEventData(EEventType.Teacher_StartTeacher,new GameEventHandle(Teacher_StartTeacher))
        };
    }
    /// <summary>
    /// The event's first parameter must be a boxed int, because the cast unboxes it; any other type
    /// throws here, before any step is started.
    /// </summary>
    bool Teacher_StartTeacher(IEvent evt)
    {
        var id = (int) evt.GetParam1();
        StartTeacher(id);
        return false;
    }
    /// <summary>
    /// When no step is current the event is ignored, so a click made outside the tutorial cannot
    /// raise the flag ahead of time; the same guard opens each handler below.
    /// </summary>
    bool Teacher_OpenBriefcase(IEvent evt)
    {
        if (!IsTeaching)
        {
            return true;
        }
        m_openBriefcase = true;
        return true;
    }
    bool Teacher_CloseBriefcaseReward(IEvent evt)
    {
        if (!IsTeaching)
        {
            return true;
        }
        m_closeBriefcaseReward = true;
        return true;
    }
    bool Teacher_ClickMarketItem(IEvent evt)
    {
        if (!IsTeaching)
        {
            return true;
        }
        m_clickMarketItem = true;
        return true;
    }
    bool Teacher_ClickMarketAdd1Btn(IEvent evt)
    {
        if (!IsTeaching)
        {
            return true;
        }
        m_clickMarketAdd1Btn = true;
        return true;
    }
    bool Teacher_ClickMarketBuyPopoutComfirmBtn(IEvent evt)
    {
        if (!IsTeaching)
        {
            return true;
        }
        m_clickMarketBuyPopoutComfirmBtn = true;
        return true;
    }
    bool Teacher_ClickFactoryHarvest(IEvent evt)
    {
        if (!IsTeaching)
        {
            return true;
        }
        // Only steps whose POSITION holds exactly an x and a y can match; the flag is raised only
        // when the harvested cell equals that cell, so harvesting any other factory does not
        // advance the step.
        if (m_TEACHER.POSITION.Length == 2)
        {
            var args = evt.GetParam1() as Teacher_ClickFactoryHarvest_HandlerEventArgs;
            if (TT2Helper.EqualsPos(args.m_pos, m_TEACHER.POSITION[0], m_TEACHER.POSITION[1]))
            {
                m_clickFactoryHarvest = true;
            }
        }
        return true;
    }
    #endregion

    /// <summary>
    /// Shared result object that both EndTeacher overloads fill and return, so callers must read it
    /// before the next step ends.
    /// </summary>
    private EndTeacherRes m_endTeacherRes = new EndTeacherRes();

    public Transform m_prefabParent;
    public UITeacherMask_Click m_clickPrefab;
    /// <summary>
    /// Single overlay that highlights one UI target at a time; it is created on the first
    /// StartTeacher and reused, so every coroutine that sets it is expected to Clear it before the
    /// next target.
    /// </summary>
    UITeacherMask_Click m_clickMask;
    public UITeacherMask_Darg m_dragPrefab;
    public UITeacherMask_PointTo3D m_pointPrefab;
    public UITeacherMask_PointTo3D_Info m_pointInfoPrefab;
    public UITeacherMask_PopoutTips m_popoutTipsPrefab;
    public UITeacherMask_HousePropertyInfo m_housePropertyInfoPrefab;
    public UITeacherMask_Drag3D m_drag3DPrefab;

    /// <summary>
    /// A step is current exactly while m_TEACHER is non-null; EndTeacher nulls it before starting
    /// the next id.
    /// </summary>
    public bool IsTeaching { get { return m_TEACHER != null; } }
    public bool IsTeacherMission { get { return IsTeaching && m_TEACHER.TYPE == (int)ETeacherType.TeacherMission; } }

    public TEACHER_DATA m_TEACHER = null;

    /// <summary>
    /// Handshake flags: a handler or CheckTeacherMission sets one, and the coroutine waiting on it
    /// resets it to false right after its WaitUntil, so the same flag can be reused by a later
    /// step.
    /// </summary>
    bool m_buyBuilding = false;
    bool m_clickPos = false;
    bool m_clickRefreshBusinessman = false;
    bool m_openBriefcase = false;
    bool m_closeBriefcaseReward = false;
    bool m_clickMarketItem = false;
    bool m_clickMarketAdd1Btn = false;
    bool m_clickMarketBuyPopoutComfirmBtn = false;
    bool m_clickFactoryHarvest = false;
    /// <summary>
    /// Guard so TeacherMissionEnd runs only once even if completion is reported several times;
    /// TeacherMissionEnd clears it after ending the step.
    /// </summary>
    bool m_showTeacherMission = false;
    bool m_unlockMapArea = false;
    bool m_isMovedBuilding = false;
    bool m_isPressPos = false;
    #region Teacher_Type_Logic
    /// <summary>
    /// With no saved tutorial data the first pair yielded by the table enumeration is started (the
    /// loop breaks after one); with data in the Working state that id is resumed if it still exists
    /// in the table; any other state starts nothing.
    /// </summary>
    public void InitSelf()
    {
        
        if (Singleton<GameSaver>.Instance.Recoder.m_teacher.m_teacherData == null)
        {
            //第一次进游戏，没有新手指引数据
            foreach(var pair in DICT_TEACHER.Para)
            {
                StartTeacher(pair.Key);
                break;
            }
        }
        else if (Singleton<GameSaver>.Instance.Recoder.m_teacher.m_teacherData.m_state == ETeacherDataState.Working)
        {
            //之前的新手指引没有做完
                TEACHER_DATA teacherData = null;
                // An id that has been removed from the table is skipped silently, so the saved
                // step is neither resumed nor cleared.
                if (DICT_TEACHER.Para.TryGetValue(Singleton<GameSaver>.Instance.Recoder.m_teacher.m_teacherData.m_id, out teacherData))
                {
                    StartTeacher(teacherData.ID);
                }   
        }
    }

    /// <summary>
    /// Marks every table entry complete and opens each positive OPEN_FUNC id, without granting any
    /// rewards, and also tells TeacherConditionMrg each id is finished.
    /// </summary>
    void SkipTeacher()
    {
        foreach(var pair in DICT_TEACHER.Para)
        {
            var teacher = pair.Value;
            foreach(var funcId in teacher.OPEN_FUNC)
            {
                if (funcId > 0)
                    Singleton<GameSaver>.Instance.Recoder.m_systemValue.AddFuncType((ETeacherOpenFunctionType)funcId);
            }
            Singleton<GameSaver>.Instance.Recoder.m_teacher.Complete(pair.Key);
            UnitySingleton<TeacherConditionMrg>.Instance.FinishTeacher(pair.Key);
        }
    }
    
    /// <summary>
    /// Entry point for every step: ids of zero or below end the whole tutorial, and a valid id
    /// becomes m_TEACHER and is dispatched by TYPE. An id that is missing from the table, or whose
    /// entry is null, does nothing.
    /// </summary>
    public void StartTeacher(int id)
    {
        // Only -1 additionally skips and completes every step; 0 or any other negative id just
        // raises Teacher_Finish. For example, a last step with NEXT_ID 0 ends the chain without
        // skipping anything.
        if (id <= 0)
        {
            if (id == -1)
            {
                SkipTeacher();
            }
            GameSystem.EventMgr.TriggerEvent(new GameEvent(EEventType.Teacher_Finish));
            return;
        }
            
        // Created here rather than at startup, so any step can rely on m_clickMask being present
        // once StartTeacher has run with a positive id.
        if (m_clickMask == null)
        {
            m_clickMask = GameObject.Instantiate(m_clickPrefab, m_prefabParent);
            m_clickMask.Clear();
        }

        TEACHER_DATA newTeacher = null;
        if (DICT_TEACHER.Para.TryGetValue(id, out newTeacher) && newTeacher != null)
        {
            // The start is saved before dispatch, so a step interrupted mid-way is found in the
            // Working state by InitSelf on the next launch.
            Singleton<GameSaver>.Instance.Recoder.m_teacher.Start(id);

            m_TEACHER = newTeacher;

            // Types with no case here leave m_TEACHER set with nothing running, as do the cases
            // below that break on a failed data check.
            switch ((ETeacherType)newTeacher.TYPE)
            {
                case ETeacherType.Dialog:
                    StartCoroutine(ShowDialog());
                    break;

                // Completed at once, which synchronously starts NEXT_ID from inside this call, so
                // a run of such types unrolls as nested StartTeacher and EndTeacher calls.
                case ETeacherType.BuyBuilding:
                    //所有的建地皮功能取消
                    EndTeacher(m_TEACHER, m_TEACHER.NEXT_ID);
                    break;

                case ETeacherType.Harvest:
                    StartCoroutine(Harvest());
                    break;

                case ETeacherType.SelectBuilding:
                    StartCoroutine(SelectBuilding());
                    break;

                case ETeacherType.SelectBuilding_Info:
                    // These types index POSITION[0] and [1]; when the array is not exactly two
                    // long the case breaks and the step stays current without a coroutine.
                    if (m_TEACHER.POSITION.Length != 2)
                    {
                        break;
                    }
                    StartCoroutine(SelectBuilding_Info());
                    break;

                case ETeacherType.DressEquipment:
                    if (m_TEACHER.POSITION.Length != 2)
                    {
                        break;
                    }
                    StartCoroutine(DressEquipment());
                    break;

                case ETeacherType.OpenPopout:
                    if (m_TEACHER.POPOUT_TYPE == 0)
                    {
                        break;
                    }
                    StartCoroutine(OpenPopout());
                    break;

                case ETeacherType.OpenPopoutTips:
                    StartCoroutine(PopoutTips());
                    break;

                case ETeacherType.ShowBuildingInfo:
                    //直接结束
                    EndTeacher(m_TEACHER, m_TEACHER.NEXT_ID);
                    break;

                case ETeacherType.HouseProperty:
                    //直接结束
                    EndTeacher(m_TEACHER, m_TEACHER.NEXT_ID);
                    break;

                case ETeacherType.FactoryProperty:
                    //直接结束
                    EndTeacher(m_TEACHER, m_TEACHER.NEXT_ID);
                    break;

                case ETeacherType.UseRage:
                    //直接结束
                    EndTeacher(m_TEACHER, m_TEACHER.NEXT_ID);
                    break;

                case ETeacherType.CompleteOrder:
                    StartCoroutine(CompleteOrder());
                    break;

                case ETeacherType.ClickRefreshBusinessman:
                    StartCoroutine(ClickRefreshBusinessman());
                    break;

                case ETeacherType.UpgradeBusinessman:
                    StartCoroutine(UpgradeBusinessman());
                    break;

                case ETeacherType.ShowBuildingShop:
                    //直接结束
                    EndTeacher(m_TEACHER, m_TEACHER.NEXT_ID);
                    break;

                case ETeacherType.OpenBriefcase:
                    StartCoroutine(OpenBriefcase());
                    break;

                case ETeacherType.MarketBuyOnce:
                    //直接结束
                    EndTeacher(m_TEACHER, m_TEACHER.NEXT_ID);
                    break;

                case ETeacherType.CombinationReward:
                    StartCoroutine(CombinationReward());
                    break;

                case ETeacherType.TeacherMission:
                    StartCoroutine(TeacherMissionStart());
                    break;

                case ETeacherType.LuckyDraw:
                    StartCoroutine(LuckyDrawTeacher());
                    break;

                case ETeacherType.Mission:
                    StartCoroutine(MissionTeacher());
                    break;
                case ETeacherType.Repair:
                    StartCoroutine(RepairBuilding());
                    break;
                case ETeacherType.UnlockArea:
                    StartCoroutine(UnlockAreaTeacher());
                    break;
                case ETeacherType.RandomBuilding:
                    StartCoroutine(RandomBuildingTeacher());
                    break;
                case ETeacherType.OneKeyHarvest:
                    StartCoroutine(OneKeyHarvestTeacher());
                    break;
                case ETeacherType.BuildingShop:
                    StartCoroutine(BuildingShopBtnTeacher());
                    break;
                case ETeacherType.PopulationTips:
                    StartCoroutine(PopulationTeacher());
                    break;

                case ETeacherType.JobsTips:
                    StartCoroutine(JobsTeacher());
                    break;
                case ETeacherType.MoveBuilding:
                    StartCoroutine(MoveBuilding());
                    break;

                case ETeacherType.BuyDiamond:
                    StartCoroutine(BuyDiamondTeacher());
                    break;

                case ETeacherType.AddRandomCards:
                    StartCoroutine(AddRandomShopItemTeacher());
                    break;

                case ETeacherType.OpenBag:
                    StartCoroutine(OpenBagTeacher());
                    break;

                case ETeacherType.UpgradeProduction:
                    StartCoroutine(UpgradeProduction());
                    break;
                 case ETeacherType.BuyBuildingWithiDiamond:
                    StartCoroutine(BuyBuildingInDiamond());
                    break;
                    case ETeacherType.SellBuilding:
                    StartCoroutine(RemoveShopItem());
                    break;

                case ETeacherType.DigUp:
                    StartCoroutine(DigUpTeacher());
                    break;
            }
        }
    }

    /// <summary>
    /// Finishes the current step, then starts nextId inside the same call; if that next step also
    /// ends immediately, the shared result returned here holds the last step's rewards.
    /// </summary>
    public EndTeacherRes EndTeacher(TEACHER_DATA self, int nextId)
    {
        EndTeacher();
        StartTeacher(nextId);

        return m_endTeacherRes;
    }

    /// <summary>
    /// Precondition: m_TEACHER must be set, since every field is read from it. Rewards go into the
    /// shared result, then to the save, then functions open and completion is recorded before
    /// m_TEACHER is cleared.
    /// </summary>
    public EndTeacherRes EndTeacher()
    {
        m_endTeacherRes.Reset();
        // The reward id and count arrays are parallel: entry i of the count array goes with id i,
        // so the count array must be at least as long; ids of zero or below are placeholders and
        // skipped.
        for (int i = 0; i < m_TEACHER.DIALOG_REWARD_ID.Length; i++)
        {
            if (m_TEACHER.DIALOG_REWARD_ID[i] > 0)
            {
                ItemDataHelper.AddItem(m_endTeacherRes.m_rewards, m_TEACHER.DIALOG_REWARD_ID[i], m_TEACHER.DIALOG_REWARD_COUNT[i]);
            }
        }
        for (int i = 0; i < m_TEACHER.MISSION_REWARD_ID.Length; i++)
        {
            if (m_TEACHER.MISSION_REWARD_ID[i] > 0)
            {
                ItemDataHelper.AddItem(m_endTeacherRes.m_rewards, m_TEACHER.MISSION_REWARD_ID[i], m_TEACHER.MISSION_REWARD_COUNT[i]);
            }
        }
        //处理本次获得的道具(货币,卡片,建筑)
        foreach (var item in m_endTeacherRes.m_rewards)
        {
            // Items are added to the save only after both reward lists are merged into m_rewards
            // by ItemDataHelper.AddItem.
            Singleton<GameSaver>.Instance.AddItem(item);
        }
        //处理本次开启的功能
        foreach (var funcId in m_TEACHER.OPEN_FUNC)
        {
            if (funcId > 0)
                Singleton<GameSaver>.Instance.Recoder.m_systemValue.AddFuncType((ETeacherOpenFunctionType)funcId);
        }

        //记录完成
        Singleton<GameSaver>.Instance.Recoder.m_teacher.Complete(m_TEACHER.ID);
        // OnTeacherFinished is sent only for the last step of a chain, one whose NEXT_ID is zero
        // or below.
        if (m_TEACHER.NEXT_ID <= 0)
        {
            UnitySingleton<TeacherConditionMrg>.Instance.OnTeacherFinished(m_TEACHER.ID);
        }

        // Cleared before the caller starts the next id, so IsTeaching is false between two chained
        // steps.
        m_TEACHER = null;

        return m_endTeacherRes;
    }

    #region 显示对话框

    /// <summary>
    /// Only raises the dialog event once the screen is clear; nothing here ends the step, so it
    /// stays current after this coroutine returns.
    /// </summary>
    IEnumerator ShowDialog()
    {
        yield return HideAllPopout();
        GameSystem.EventMgr.TriggerEvent(new TeacherDialogData(m_TEACHER));
    }

    #endregion

    #region 拖拽地皮

    /// <summary>
    /// Marks the target cell with an effect and, when a shop card is given, a drag hint from the
    /// card to the cell; it returns once a matching purchase is reported and does not end the step
    /// itself.
    /// </summary>
    IEnumerator DragBuilding(UIBuildingCard shopItem)
    {
        var pos = new CellPosition(m_TEACHER.POSITION[0], m_TEACHER.POSITION[1]);

        //点击地皮产生火焰特效
        var floorRedFx = UnitySingleton<ObjectManager>.Instance.InstantiateObject(EFxType.Fx_Rage_Accelerate);
        if (floorRedFx)
        {
            floorRedFx.transform.localPosition = pos.m_localPosition;
        }

        yield return new WaitForEndOfFrame();

        UITeacherMask_Darg dragMask = null;
        if (shopItem != null)
        {
            if (m_TEACHER.POSITION.Length == 2)
            {
                dragMask = GameObject.Instantiate(m_dragPrefab, m_prefabParent);
                if (dragMask != null)
                {
                    dragMask.SetData(shopItem.GetComponent<RectTransform>(), pos.m_localPosition);
                }
            }
        }
        // m_buyBuilding is set by CheckTeacherMission only for a BuyBuilding operation on this
        // cell with a building whose series equals BUILDING_TYPE_ID.
        yield return new WaitUntil(() => { return m_buyBuilding; });
        m_buyBuilding = false;

        if (floorRedFx)
            UnitySingleton<ObjectManager>.Instance.ReleaseObject(floorRedFx, 3);

        if (dragMask != null)
        {
            GameObject.Destroy(dragMask.gameObject);
        }
    }

    /// <summary>
    /// Returns the Graphic on the object itself only when it currently receives raycasts; null
    /// otherwise, including when the object has no Graphic.
    /// </summary>
    UnityEngine.UI.Graphic FindInteractiveGraphic(GameObject go)
    {
        //找到可以响应拖拽开始/结束事件的脚本
        var image = go.GetComponent<Graphic>();
        if (image != null && image.raycastTarget)
        {
            return image;
        }
        return null;
    }

    #endregion

    #region 选择建筑

    /// <summary>
    /// Points at a map cell and waits for the player to click it; a step with a malformed POSITION
    /// logs an error and stays current, since EndTeacher is not reached.
    /// </summary>
    IEnumerator SelectBuilding()
    {
        yield return HideAllPopout();
        if (m_TEACHER.POSITION.Length != 2)
        {
            Debugger.LogError("[devA]新手指引报错:{0},选择建筑需要填位置信息:POSITION", m_TEACHER.ID);
        }
        else
        {
            yield return new WaitForEndOfFrame();

            m_clickMask.Clear();

            var cellPosition = new CellPosition(m_TEACHER.POSITION[0], m_TEACHER.POSITION[1]);
            yield return MoveCameraToLookAtBuilding(cellPosition, false);
            var graphics = new List<Graphic>();

            var areaItem = TT2ControlCenter.Instance.m_uiMapAreaMgr.UnlockAreaItem;
            if (areaItem != null)
            {
                var image = FindInteractiveGraphic(areaItem.gameObject);
                if (image != null)
                {
                    graphics.Add(image);
                }
            }

            // The unlock-area item may sit over the target cell, so its raycasts are switched off
            // while the player must click the cell and restored afterwards.
            graphics.ForEach(x => { x.raycastTarget = false; });

            UITeacherMask_PointTo3D pointTo3D = null;
            // When that cell's building is already selected, the pointing and waiting are skipped
            // and the step ends right away.
            if (TT2ControlCenter.Instance.m_buildingOperation.Building == null ||
                !TT2Helper.EqualsPos(TT2ControlCenter.Instance.m_buildingOperation.Building.m_pos, cellPosition))
            {
                pointTo3D = GameObject.Instantiate(m_pointPrefab, m_prefabParent);
                if (pointTo3D != null)
                {
                    pointTo3D.SetData(cellPosition.m_localPosition);
                }
                yield return new WaitUntil(() => { return m_clickPos; });
                m_clickPos = false;
                if (pointTo3D)
                {
                    GameObject.Destroy(pointTo3D.gameObject);
                    pointTo3D = null;
                }

                yield return new WaitForEndOfFrame();
            }

            graphics.ForEach(x => { x.raycastTarget = true; });

            EndTeacher(m_TEACHER, m_TEACHER.NEXT_ID);
        }
    }
    #endregion

    #region 点击建筑/地皮收菜
    /// <summary>
    /// Highlights the harvest icon of a factory at POSITION and waits for the matching harvest
    /// event. If the icon is missing, not a factory or not a resource icon, the coroutine stops
    /// without ending the step.
    /// </summary>
    IEnumerator Harvest()
    {
        yield return HideAllPopout();
        if (m_TEACHER.POSITION.Length != 2)
        {
            Debugger.LogError("[devA]新手指引报错:{0},收菜需要填位置信息:POSITION", m_TEACHER.ID);
        }
        else
        {
            yield return new WaitForEndOfFrame();
            var cellPosition = new CellPosition(m_TEACHER.POSITION[0], m_TEACHER.POSITION[1]);

            var icon = TT2ControlCenter.Instance.m_follow3DUI.GetIcon(cellPosition);
            // The icon reads as false when absent or destroyed, so the type check runs only for a
            // live icon.
            if (icon && icon.BuildingType == EBuildingType.Factory)
            {
                var iconIncome = icon as UIBuildingHeadIcon_Resources;
                if (iconIncome != null)
                {
                    m_clickMask.SetData(iconIncome.m_icon.GetComponent<RectTransform>());

                    yield return new WaitUntil(() => { return m_clickFactoryHarvest; });
                    m_clickFactoryHarvest = false;

                    m_clickMask.Clear();
                }
                else
                {
                    yield break;
                }
            }
            else
            {
                //未生产完成无法收菜
                yield break;
            }
            yield return new WaitForEndOfFrame();
            EndTeacher(m_TEACHER, m_TEACHER.NEXT_ID);
        }
    }

    #endregion

    #region

    /// <summary>
    /// Shows a pointer with the step's DESCRIPTION at the cell and ends when the pointer is clicked
    /// or goes away; the null check also covers the case where Instantiate gives nothing.
    /// </summary>
    IEnumerator SelectBuilding_Info()
    {
        yield return HideAllPopout();
        if (m_TEACHER != null && m_TEACHER.POSITION.Length == 2)
        {
            yield return new WaitForEndOfFrame();
            var cellPosition = new CellPosition(m_TEACHER.POSITION[0], m_TEACHER.POSITION[1]);

            UITeacherMask_PointTo3D_Info pointTo3D = GameObject.Instantiate(m_pointInfoPrefab, m_prefabParent);
            if (pointTo3D != null)
            {
                pointTo3D.SetData(cellPosition.m_localPosition, m_TEACHER.DESCRIPTION);
            }
            // Checking for null first keeps the wait from reading m_isClick on a destroyed
            // pointer.
            yield return new WaitUntil(() => { return pointTo3D == null || pointTo3D.m_isClick; });

            if (pointTo3D)
            {
                GameObject.Destroy(pointTo3D.gameObject);
                pointTo3D = null;
            }
            yield return new WaitForEndOfFrame();

            EndTeacher(m_TEACHER, m_TEACHER.NEXT_ID);
        }
    }

    #endregion

    #region 弹出提示框
    /// <summary>
    /// Shows DESCRIPTION in a tip panel and ends the step once the panel reports a click.
    /// </summary>
    IEnumerator PopoutTips()
    {
        yield return HideAllPopout();

        yield return new WaitForEndOfFrame();

        UITeacherMask_PopoutTips tips = GameObject.Instantiate(m_popoutTipsPrefab, m_prefabParent);

        tips.SetData(m_TEACHER.DESCRIPTION);

        // Reads m_isClick every frame; the panel must stay alive until clicked, because this
        // condition has no null check.
        yield return new WaitUntil(() => { return tips.m_isClick; });

        if (tips)
        {
            GameObject.Destroy(tips.gameObject);
            tips = null;
        }

        yield return new WaitForEndOfFrame();

        EndTeacher(m_TEACHER, m_TEACHER.NEXT_ID);
    }
    #endregion

    #region

    /// <summary>
    /// Waits one frame and completes the step, with no player action required.
    /// </summary>
    IEnumerator DressEquipment()
    {
        yield return new WaitForEndOfFrame();
        EndTeacher(m_TEACHER, m_TEACHER.NEXT_ID);
    }
    #endregion

    #region 打开弹窗
    /// <summary>
    /// Opens the configured popout through OpenPopoutType and then ends; a POPOUT_TYPE of 0 is
    /// filtered out by StartTeacher before this coroutine runs.
    /// </summary>
    IEnumerator OpenPopout()
    {
        if (m_TEACHER.POPOUT_TYPE != 0)
        {
            var popoutType = (EPopoutType)m_TEACHER.POPOUT_TYPE;
            yield return OpenPopoutType(popoutType);
            EndTeacher(m_TEACHER, m_TEACHER.NEXT_ID);
        }
    }
    #endregion

    #region 执行任务

    /// <summary>
    /// Guides completing an order. It refreshes the orders, points at the manager drawer if it is
    /// closed, then at an order whose required items are granted here, then at the complete button.
    /// With no orders the coroutine stops without ending the step.
    /// </summary>
    IEnumerator CompleteOrder()
    {
        yield return HideAllPopout();

        Singleton<GameSaver>.Instance.Recoder.m_businessmanSys.RefreshAllOrder();

        TT2ControlCenter.Instance.m_businessman.RecreateBusinessman();

        if (Singleton<GameSaver>.Instance.Recoder.m_businessmanSys.m_order.OrderCount > 0)
        {
            yield return new WaitForEndOfFrame();
            //打开经理人界面
            if (TT2ControlCenter.Instance.m_businessman.m_btn.m_drawer.m_curState == UIDrawer.UIDrawerState.Hide)
            {
                m_clickMask.SetData(TT2ControlCenter.Instance.m_businessman.m_btn.m_drawer.m_btn.GetComponent<RectTransform>());
                // A negative x scale mirrors the finger horizontally for the drawer button.
                m_clickMask.m_finger.localScale = new Vector3(-1f, 1f, 1f);
            }
            yield return new WaitUntil(() => { return TT2ControlCenter.Instance.m_businessman.m_btn.m_drawer.m_curState == UIDrawer.UIDrawerState.Show; });

            m_clickMask.Clear();

            var orderGridItem = TT2ControlCenter.Instance.m_businessman.GetOrderGridItem();
            if (orderGridItem != null)
            {
                m_clickMask.SetData(orderGridItem.GetComponent<RectTransform>());
                foreach (var item in orderGridItem.m_orderData.m_needItems)
                {
                    // Each item the order needs is added to the save, so the player can always
                    // complete the order during the tutorial.
                    Singleton<GameSaver>.Instance.AddItem(item.m_itemId, item.m_needItemCount, true);
                }
            }

            PopoutBase popout = null;
            // Polls each frame until the CompleteOrder popout shows, keeping the first one found.
            yield return new WaitUntil(() =>
            {
                if (popout == null)
                    popout = TT2ControlCenter.Instance.m_popoutMgr.GetShowingPopout(EPopoutType.CompleteOrder);

                return popout != null;
            });

            m_clickMask.Clear();

            yield return new WaitForEndOfFrame();
            //打开订单领取选择界面
            if (popout != null && popout.m_popoutType == EPopoutType.CompleteOrder)
            {
                var popoutBusinessman = popout as Popout_Businessman;
                m_clickMask.SetData(popoutBusinessman.m_completeBtn.GetComponent<RectTransform>());
                // The captured popout is not reassigned after the poll, so this wait ends only
                // when that object itself compares equal to null.
                yield return new WaitUntil(() => { return popout == null; });

                m_clickMask.Clear();

                yield return new WaitForEndOfFrame();
                EndTeacher(m_TEACHER, m_TEACHER.NEXT_ID);
            }
        }
    }

    /// <summary>
    /// Uses its own click overlays instead of m_clickMask: one on the drawer button (only if the
    /// drawer is hidden) and then one on the refresh button, which is cleared when
    /// CheckTeacherMission reports a refresh.
    /// </summary>
    IEnumerator ClickRefreshBusinessman()
    {
        yield return HideAllPopout();

        UITeacherMask_Click click = null;
        //打开经理人界面
        if (TT2ControlCenter.Instance.m_businessman.m_btn.m_drawer.m_curState == UIDrawer.UIDrawerState.Hide)
        {
            click = GameObject.Instantiate(m_clickPrefab, m_prefabParent);
            click.SetData(TT2ControlCenter.Instance.m_businessman.m_btn.m_drawer.m_btn.GetComponent<RectTransform>());
        }
        yield return new WaitUntil(() => { return TT2ControlCenter.Instance.m_businessman.m_btn.m_drawer.m_curState == UIDrawer.UIDrawerState.Show; });
        if (click)
        {
            GameObject.Destroy(click.gameObject);
        }

        yield return new WaitForEndOfFrame();
        // A fresh overlay is made even if the first one was never created, because the drawer was
        // already open.
        click = GameObject.Instantiate(m_clickPrefab, m_prefabParent);
        click.SetData(TT2ControlCenter.Instance.m_businessman.m_refreshBtn.GetComponent<RectTransform>());
        yield return new WaitUntil(() => { return m_clickRefreshBusinessman; });
        m_clickRefreshBusinessman = false;

        if (click)
        {
            GameObject.Destroy(click.gameObject);
        }

        yield return new WaitForEndOfFrame();

        EndTeacher(m_TEACHER, m_TEACHER.NEXT_ID);
    }

    //打开经理人升级界面 连续点击2次升级按钮
    IEnumerator UpgradeBusinessman()
    {
        // Makes sure the upgrade popout is open, then waits until its item exists before pointing
        // at its buy button.
        yield return OpenPopoutType(EPopoutType.BusinessmanUpgrade);

        PopoutBase popout = TT2ControlCenter.Instance.m_popoutMgr.GetShowingPopout(EPopoutType.BusinessmanUpgrade);
        if (popout != null)
        {
            var upgradePopout = popout as Popout_BusinessmanUpgrade;
            if (upgradePopout != null)
            {
                yield return new WaitUntil(() => { return upgradePopout.m_item != null; });
                m_clickMask.SetData(upgradePopout.m_item.m_buyExpBtn.GetComponent<RectTransform>());

                // The step ends only once m_buyTimes goes above 1; any buys made before the step
                // started count toward it.
                yield return new WaitUntil(() => { return upgradePopout.m_item.m_data.m_buyTimes > 1; });

                m_clickMask.Clear();

                yield return new WaitForEndOfFrame();
                EndTeacher(m_TEACHER, m_TEACHER.NEXT_ID);
            }
        }
    }

    /// <summary>
    /// Needs two events in order: opening the first briefcase item, then closing the reward. If the
    /// popout or its first item is missing, the step is not ended.
    /// </summary>
    IEnumerator OpenBriefcase()
    {
        yield return OpenPopoutType(EPopoutType.Briefcase);

        PopoutBase popout = TT2ControlCenter.Instance.m_popoutMgr.GetShowingPopout(EPopoutType.Briefcase);

        Popout_Briefcase popoutBriefcase = popout as Popout_Briefcase;
        if (popoutBriefcase != null)
        {
            var item = popoutBriefcase.GetFirstItem();
            if (item != null)
            {
                m_clickMask.SetData(item.GetComponent<RectTransform>());
                // The mask is cleared between the two waits, so nothing is highlighted while the
                // reward is shown.
                yield return new WaitUntil(() => { return m_openBriefcase; });

                m_openBriefcase = false;
                m_clickMask.Clear();
                yield return new WaitUntil(() => { return m_closeBriefcaseReward; });
                m_closeBriefcaseReward = false;
                
                EndTeacher(m_TEACHER, m_TEACHER.NEXT_ID);
            }
        }
    }
    #endregion
    #region 远程搬运
    /// <summary>
    /// Opens the diamond shop on BUILDING_TYPE_ID, then shows the tip over the combination button
    /// if one exists, and ends either way.
    /// </summary>
    IEnumerator CombinationReward()
    {
        yield return HideAllPopout();
        int buildingTypeID = m_TEACHER.BUILDING_TYPE_ID;
        yield return OpenDiamondShop(buildingTypeID);

        UIPopoutButton_Combination openCombinationBtn = FindObjectOfType<UIPopoutButton_Combination>();
        if (openCombinationBtn != null)
        {
            yield return ShowTipsAndPointOnUI(openCombinationBtn.GetComponent<RectTransform>(), true);
        }
        EndTeacher(m_TEACHER, m_TEACHER.NEXT_ID);
    }
    #endregion
    #region
    /// <summary>
    /// Announces the mission; if its goal is already met it goes straight to TeacherMissionEnd,
    /// otherwise it shows the mission panel and leaves the ending to CheckTeacherMission.
    /// </summary>
    IEnumerator TeacherMissionStart()
    {
        yield return HideAllPopout();
        GameSystem.EventMgr.TriggerEvent(new GameEvent(EEventType.UpdateTeacherMission));
        if (Singleton<GameSaver>.Instance.Recoder.m_teacher.CanMissionComplete())
        {
            if (m_showTeacherMission == false)
            {
                m_showTeacherMission = true;
                StartCoroutine(TeacherMissionEnd());
            }
        }
        else
        {
            GameSystem.EventMgr.TriggerEvent(new ShowTeacherMissionArgs());
        }
    }

    /// <summary>
    /// Points a tip at the lucky draw button when one is found; the step ends whether or not it is
    /// found.
    /// </summary>
    IEnumerator LuckyDrawTeacher()
    {
        yield return HideAllPopout();

        UILuckyDrawButton luckyDrawButton = FindObjectOfType<UILuckyDrawButton>();
        if (luckyDrawButton != null)
        {
            yield return ShowTipsAndPointOnUI(luckyDrawButton.GetComponent<RectTransform>(), true);
        }

        EndTeacher(m_TEACHER, m_TEACHER.NEXT_ID);
    }

    IEnumerator MissionTeacher()
    {
        yield return HideAllPopout();

        UIPopoutButton_Mission missionBtn = null;
        // Checks once per frame until a mission button exists, so this step waits with no time
        // limit if none ever appears.
        while (missionBtn == null)
        {
            yield return new WaitForEndOfFrame();
            missionBtn = FindObjectOfType<UIPopoutButton_Mission>();
        }
        if (missionBtn != null)
        {
            // The tip targets the first child's RectTransform; a button with no children throws
            // here.
            var target = missionBtn.transform.GetChild(0).GetComponent<RectTransform>();
            if (target != null)
            {
                yield return ShowTipsAndPointOnUI(target, true);
            }
        }
        EndTeacher(m_TEACHER, m_TEACHER.NEXT_ID);
    }

    /// <summary>
    /// Shows DESCRIPTION beside the target, optionally placed next to it, highlights the target
    /// with the finger animation hidden, and returns after the tip is clicked; it does not end the
    /// step.
    /// </summary>
    IEnumerator ShowTipsAndPointOnUI(RectTransform targetTransform, bool isFollowTargetUI = false)
    {
        yield return new WaitForEndOfFrame();

        UITeacherMask_PopoutTips tips = GameObject.Instantiate(m_popoutTipsPrefab, m_prefabParent);
        if (tips != null)
        {
            tips.SetData(m_TEACHER.DESCRIPTION);
            if (isFollowTargetUI)
            {
                tips.SetTipsPosition(targetTransform);
            }

            m_clickMask.SetData(targetTransform);
            // The mask still marks the target, but its animated finger is turned off because the
            // tip is what asks for the click.
            TT2Helper.SetGameObjectActive(m_clickMask.m_anim.gameObject, false);
            yield return new WaitUntil(() => { return tips.m_isClick; });

            if (tips)
            {
                GameObject.Destroy(tips.gameObject);
                tips = null;
            }
            m_clickMask.Clear();
        }
        yield return new WaitForEndOfFrame();
    }

    /// <summary>
    /// Guides unlocking a map area: camera to POSITION, click the area, confirm in the popout, then
    /// wait for the unlock to finish. A missing UnlockArea function only logs a warning and the
    /// step continues.
    /// </summary>
    IEnumerator UnlockAreaTeacher()
    {
        yield return HideAllPopout();
        if (!Singleton<GameSaver>.Instance.Recoder.m_systemValue.ContainsFunc(ETeacherOpenFunctionType.UnlockArea))
        {
            Debugger.LogWarning("[devB] 没有开放解锁区域的功能");
        }

        CellPosition cellPosition = new CellPosition(m_TEACHER.POSITION[0], m_TEACHER.POSITION[1]);

        yield return MoveCameraToLookAtBuilding(cellPosition, false);

        var areaItem = TT2ControlCenter.Instance.m_uiMapAreaMgr.UnlockAreaItem;

        if (areaItem != null)
        {
            m_clickMask.SetData(areaItem.transform.GetChild(0).GetComponent<RectTransform>());
            PopoutBase popout = null;
            //wait for area unlock popout
            yield return new WaitUntil(() => {
                if (popout == null)
                {
                    popout = TT2ControlCenter.Instance.m_popoutMgr.GetShowingPopout(EPopoutType.UnlockMapArea);
                }
                return popout != null;
            });

            var popoutUnlockMapArea = popout as Popout_UnlockMapArea;
            if (popoutUnlockMapArea != null)
            {

                m_clickMask.SetData(popoutUnlockMapArea.m_comfirmBtn.GetComponent<RectTransform>());
                // m_unlockMapArea is raised by CheckTeacherMission on an UnlockMapArea operation
                // while this step type is current.
                yield return new WaitUntil(() => { return m_unlockMapArea; });

                m_unlockMapArea = false;
                m_clickMask.Clear();
            }
            // Also waits for m_isUnlockingArea to become false before ending, so the next step
            // does not start during the unlock.
            yield return new WaitUntil(() => { return !TT2ControlCenter.Instance.m_uiMapAreaMgr.m_isUnlockingArea; });
        }
        EndTeacher(m_TEACHER, m_TEACHER.NEXT_ID);
    }

    /// <summary>
    /// Only for a skill building at POSITION: highlight its time slider, wait for the ask dialog,
    /// then highlight confirm. Any other building ends the step after only clearing the mask.
    /// </summary>
    IEnumerator RepairBuilding()
    {
        yield return HideAllPopout();
        CellPosition cellPosition = new CellPosition(m_TEACHER.POSITION[0], m_TEACHER.POSITION[1]);

        var buildingData = TT2ControlCenter.Instance.m_mapData.GetBuildingData(cellPosition) as BuildingData_Skill;
        if (buildingData != null)
        {
            yield return MoveCameraToLookAtBuilding(cellPosition, false);

            var icon = TT2ControlCenter.Instance.m_follow3DUI.GetIcon(cellPosition);
            var skillIocn = icon as UIBuildingHeadIcon_Skill;
            if (skillIocn)
            {
                m_clickMask.SetData(skillIocn.m_timeSlider.GetComponent<RectTransform>());
                PopoutBase popout = null;
                // The first check that finds the popout stores it and returns false, so the wait
                // ends on the following frame's check.
                yield return new WaitUntil(() =>
                {
                    if (popout != null)
                    {
                        return true;
                    }
                    popout = TT2ControlCenter.Instance.m_popoutMgr.GetShowingPopout(EPopoutType.AskDialog);
                    return false;
                });

                Popout_AskDialog askDialog = popout as Popout_AskDialog;
                if (askDialog != null)
                {
                    m_clickMask.SetData(askDialog.m_comfirm.GetComponent<RectTransform>());
                    // askDialog is not reassigned here, so the wait ends only when that dialog
                    // object compares equal to null.
                    yield return new WaitUntil(() => { return askDialog == null; });
                }
            }
        }
        m_clickMask.Clear();
        EndTeacher(m_TEACHER, m_TEACHER.NEXT_ID);
    }

    /// <summary>
    /// Places a pointer on the cell, waits for CheckTeacherMission to report a click there through
    /// m_clickPos, resets the flag and removes the pointer.
    /// </summary>
    IEnumerator WaitingToClickTargetBuilding(CellPosition cellPosition)
    {
        UITeacherMask_PointTo3D pointTo3D = GameObject.Instantiate(m_pointPrefab, m_prefabParent);
        if (pointTo3D != null)
        {
            pointTo3D.SetData(cellPosition.m_localPosition);
        }
        yield return new WaitUntil(() => { return m_clickPos; });
        m_clickPos = false;
        if (pointTo3D != null)
        {
            GameObject.Destroy(pointTo3D.gameObject);
        }
    }
    /// <summary>
    /// Asks the camera to look at the cell through an event and waits until the event's callback
    /// runs; if nothing invokes the callback, this wait never ends. Pass true to complete the step
    /// afterwards.
    /// </summary>
    IEnumerator MoveCameraToLookAtBuilding(CellPosition cellPosition, bool isTeacherCompleted = false)
    {
        bool cameraDone = false;
        GameSystem.EventMgr.TriggerEvent(new Camera_SetLookAtPosition_EventArgs(cellPosition.m_localPosition, () =>
        {
            cameraDone = true;
        }));
        yield return new WaitUntil(() => cameraDone);

        if (isTeacherCompleted)
            EndTeacher(m_TEACHER, m_TEACHER.NEXT_ID);
    }

    /// <summary>
    /// 检查并更新当前特殊硬化内容，如果特殊指引目标达成则自动结束
    /// </summary>
    /// <param name="playerOperationType"></param>
    /// <param name="id"></param> BUILDING_TYPE
    /// <param name="count"></param>
    /// <param name="pos"></param>
    public void CheckTeacherMission(EPlayerOperationType playerOperationType, int id, double count, CellPosition pos)
    {
        // Without a current step the operation is ignored entirely, including the mission progress
        // update.
        if (!IsTeaching)
            return;

        //新手指引过程中,玩家通过各种途径造成指引任务数值的变化[更新对应数值],检查这些变化是否可以完成指引
        //如果可以完成则完成指引
        EUpdateTeacherMissionDataRes ret = Singleton<GameSaver>.Instance.Recoder.m_teacher.UpdateTeacherMissiondata(playerOperationType, id, count);
        // Every result refreshes the mission display; only CanComplete also starts
        // TeacherMissionEnd, and the guard flag keeps a second report from starting it again.
        switch (ret)
        {
            case EUpdateTeacherMissionDataRes.CanComplete:
                GameSystem.EventMgr.TriggerEvent(new GameEvent(EEventType.UpdateTeacherMission));
                if (m_showTeacherMission == false)
                {
                    m_showTeacherMission = true;
                    StartCoroutine(TeacherMissionEnd());
                }
                break;
            case EUpdateTeacherMissionDataRes.Update:
                GameSystem.EventMgr.TriggerEvent(new GameEvent(EEventType.UpdateTeacherMission));
                break;
            case EUpdateTeacherMissionDataRes.None:
                GameSystem.EventMgr.TriggerEvent(new GameEvent(EEventType.UpdateTeacherMission));
                break;
        }

        //处理相应指引详细流程所需的状态:  不处理的type默认指引都可以根据上面Update进行进度更新，完成时 由Singleton<GameSaver>.Instance.Recoder.m_teacher.CanMissionComplete() 检测是否可以完成

        ETeacherType teacherType = (ETeacherType)m_TEACHER.TYPE;
        // Raises the flag that the current step type waits on. Each case checks the type, so an
        // operation of the right kind made during another step changes nothing.
        switch (playerOperationType)
        {
            case EPlayerOperationType.BuyBuilding:
                // Both the cell and the building series must match; GetSeriesId maps the bought
                // building id to a series to compare with BUILDING_TYPE_ID.
                if ((teacherType == ETeacherType.BuyBuilding || teacherType == ETeacherType.RandomBuilding) &&
                     m_TEACHER.POSITION.Length == 2 &&
                    TT2Helper.EqualsPos(pos, m_TEACHER.POSITION[0], m_TEACHER.POSITION[1])
                    && TT2Helper.GetSeriesId(id) == m_TEACHER.BUILDING_TYPE_ID)
                    m_buyBuilding = true;
                break;
            case EPlayerOperationType.MoveBuilding:
                // The drop target is POSITION[2] and [3], so MoveBuilding data needs four entries,
                // source first and target second.
                if (teacherType == ETeacherType.MoveBuilding &&
                    TT2Helper.EqualsPos(pos, m_TEACHER.POSITION[2], m_TEACHER.POSITION[3]))
                {
                    m_isMovedBuilding = true;
                }
                break;
            case EPlayerOperationType.ClickCell:
                if ((teacherType == ETeacherType.SelectBuilding || teacherType == ETeacherType.Repair || teacherType == ETeacherType.DressEquipment ||
                    teacherType == ETeacherType.ShowBuildingInfo) &&
                    m_TEACHER.POSITION.Length == 2 &&
                    TT2Helper.EqualsPos(pos, m_TEACHER.POSITION[0], m_TEACHER.POSITION[1]))
                    m_clickPos = true;
                break;
            case EPlayerOperationType.RefreshBusinessman:
                if (teacherType == ETeacherType.ClickRefreshBusinessman)
                    m_clickRefreshBusinessman = true;
                break;
            case EPlayerOperationType.UnlockMapArea:
                if (teacherType == ETeacherType.UnlockArea)
                    m_unlockMapArea = true;
                break;
            // Pressing the source cell switches MoveBuilding into its dragging hint, and
            // CancelMoveBuilding switches it back.
            case EPlayerOperationType.PressCell:
                if (teacherType == ETeacherType.MoveBuilding &&
                    TT2Helper.EqualsPos(pos, m_TEACHER.POSITION[0], m_TEACHER.POSITION[1]))
                    m_isPressPos = true;
                break;
            case EPlayerOperationType.CancelMoveBuilding:
                if (teacherType == ETeacherType.MoveBuilding)
                    m_isPressPos = false;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Shows the mission panel, waits out the briefcase reward and level-up popouts, clears every
    /// popout, then ends the step.
    /// </summary>
    IEnumerator TeacherMissionEnd()
    {
        GameSystem.EventMgr.TriggerEvent(new ShowTeacherMissionArgs());
        yield return new WaitForEndOfFrame();
        PopoutBase popout = TT2ControlCenter.Instance.m_popoutMgr.GetShowingPopout(EPopoutType.Briefcase_Reward);
        // Each popout is read once and the captured value is not reassigned, so a popout that is
        // not showing gives null and that wait passes at once.
        yield return new WaitUntil(() =>
        {
            return popout == null;
        });

        popout = TT2ControlCenter.Instance.m_popoutMgr.GetShowingPopout(EPopoutType.Briefcase_BuildingLevelUp);
        yield return new WaitUntil(() =>
        {
            return popout == null;
        });

        yield return HideAllPopout();


        EndTeacher(m_TEACHER, m_TEACHER.NEXT_ID);
        // Cleared after EndTeacher starts the next step; a following TeacherMissionStart first
        // yields in HideAllPopout, so it sees false by the time it checks this flag.
        m_showTeacherMission = false;
        GameSystem.EventMgr.TriggerEvent(new GameEvent(EEventType.UpdateTeacherMission));

    }

    /// <summary>
    /// 打开某个类型的弹窗
    /// 主界面回到最上层的状态
    /// </summary>
    IEnumerator OpenPopoutType(EPopoutType popoutType)
    {
        // Does nothing when the popout type is already showing; otherwise it clears the screen,
        // drops the building selection, and points at the popout's button until that popout shows.
        PopoutBase popout = TT2ControlCenter.Instance.m_popoutMgr.GetShowingPopout(popoutType);

        if (popout == null || popout.m_popoutType != popoutType)
        {
            yield return HideAllPopout();

            TT2ControlCenter.Instance.CancelSelectBuilding();

            //寻找要打开popout的按钮
            var allPopoutButton = FindObjectsOfType<UIPopoutButton>();
            // Only the first button with the matching type is highlighted; if none exists the mask
            // stays clear, but the wait below still runs.
            foreach (var popoutButton in allPopoutButton)
            {
                if (popoutButton.m_popoutType == popoutType)
                {
                    m_clickMask.SetData(popoutButton.GetComponent<RectTransform>());
                    break;
                }
            }

            // Polls each frame and keeps the first popout of this type that is found.
            yield return new WaitUntil(() =>
            {
                if (popout == null)
                    popout = TT2ControlCenter.Instance.m_popoutMgr.GetShowingPopout(popoutType);

                return popout != null;
            });

            m_clickMask.Clear();
            yield return new WaitForEndOfFrame();
        }
    }

    /// <summary>
    /// 适合新手指引刚打开游戏使用
    /// 唯一例外是:特殊指引，显示特殊指引任务进度，默认显示
    /// </summary>
    IEnumerator HideAllPopout()
    {
        // Makes the player close popouts from the top of the stack down until both the stack and
        // m_level1Data are empty.
        PopoutBase popout = null;
        // With an empty list but m_level1Data still set, the loop only yields a frame per pass, so
        // it waits for that value to be cleared elsewhere.
        while (TT2ControlCenter.Instance.m_popoutMgr.m_level1Data != null || TT2ControlCenter.Instance.m_popoutMgr.m_popouts.Count > 0)
        {
            if (TT2ControlCenter.Instance.m_popoutMgr.m_popouts.Count > 0)
            {
                popout = TT2ControlCenter.Instance.m_popoutMgr.m_popouts[TT2ControlCenter.Instance.m_popoutMgr.m_popouts.Count - 1];
                if (popout != null)
                {
                    if (popout.m_popoutState == PopoutBase.EPopoutState.Show)
                    {
                        if (popout.m_closeBtn != null)
                        {
                            m_clickMask.SetData(popout.m_closeBtn.GetComponent<RectTransform>());
                        }
                        // popout holds the top entry captured in this pass and is not reassigned
                        // during the wait, so the wait ends when that object compares equal to
                        // null.
                        yield return new WaitUntil(() => { return popout == null; });
                        m_clickMask.Clear();
                    }
                    else
                    {
                        yield return new WaitUntil(() => { return popout == null; });
                    }
                }
                // Removes entries that now compare equal to null so the loop's count and top entry
                // reflect the popouts still open.
                TT2ControlCenter.Instance.m_popoutMgr.m_popouts.RemoveAll(x => x == null);
            }
            else
            {
                yield return null;
            }
        }
        yield return new WaitForEndOfFrame();
    }
    #endregion

    #region 引导点击随机buidling

    /// <summary>
    /// Adds a card for the first building of BUILDING_TYPE_ID to the random shop, waits for the
    /// random building button to be ready, then hints dragging the card to POSITION. The step is
    /// not ended here.
    /// </summary>
    IEnumerator RandomBuildingTeacher()
    {
        yield return HideAllPopout();

        //添加指定随机建筑到随机商店
        List<int> buildingIds = TT2Helper.GetBuildingIdsBySeries(m_TEACHER.BUILDING_TYPE_ID);
        if(buildingIds.Count > 0)
        {
            // When the series has no buildings, no card is added, but the button wait and drag
            // hint still run.
            var normalCard = Singleton<GameSaver>.Instance.Recoder.m_buildingShop.GetNormalBuildingCard(buildingIds[0]);
            var newCard = Singleton<GameSaver>.Instance.Recoder.m_randomBuildingShop.AddSpecifiedCard(normalCard);
            GameSystem.EventMgr.TriggerEvent(new GameEvent(EEventType.Shop_NewBuilding, new Shop_NewBuilding_HandlerArgs(newCard)));
        }
        
        if (!Singleton<GameSaver>.Instance.Recoder.m_systemValue.ContainsFunc(ETeacherOpenFunctionType.RandomBuilding))
        {
            Debugger.LogWarning("[devB]新手 - 随机建筑功能未开放");
        }

        var randomBuilding = TT2ControlCenter.Instance.m_uiController.m_bottomController.m_randomBuiding;
        // Waits until the button is enabled and its animation has stopped, so the drag hint starts
        // from a settled card.
        yield return new WaitUntil(() => { return randomBuilding.enabled && !randomBuilding.IsPlayingAnim; });

        yield return DragBuilding(randomBuilding.ShopItem);
    }
    #endregion

    #region 点击收菜按钮进入一键收菜流程

    /// <summary>
    /// Sets m_isTeaching on the harvest button and waits for it to turn false; clearing it is left
    /// to the button's own code.
    /// </summary>
    IEnumerator OneKeyHarvestTeacher()
    {
        yield return HideAllPopout();

        var harvestBtn = TT2ControlCenter.Instance.m_uiController.m_harvestBtn;
        if (harvestBtn != null)
        {
            harvestBtn.m_isTeaching = true;
            var target = harvestBtn.m_teacherTarget;
            if (target != null)
            {
                var tips = GameObject.Instantiate(m_popoutTipsPrefab, m_prefabParent);
                if (tips != null)
                {
                    tips.SetData(m_TEACHER.DESCRIPTION);
                    tips.SetTipsPosition(target);
                    // The tip does not take raycasts, so taps beside it still reach the harvest
                    // button.
                    tips.GetComponent<Image>().raycastTarget = false;
                }
                m_clickMask.SetData(target);

                yield return new WaitUntil(() => { return !harvestBtn.m_isTeaching; });

                m_clickMask.Clear();
                if (tips != null)
                {
                    GameObject.Destroy(tips.gameObject);
                }
            }
        }

        EndTeacher(m_TEACHER, m_TEACHER.NEXT_ID);
    }
    #endregion

    #region 点击建筑商店按钮进入建筑商店界面

    /// <summary>
    /// Waits until the shop button exists and is active in the hierarchy before pointing at it; an
    /// inactive button keeps the step waiting.
    /// </summary>
    IEnumerator BuildingShopBtnTeacher()
    {
        yield return HideAllPopout();
        var buildingShopBtn = TT2ControlCenter.Instance.m_uiController.m_bottomController.m_uiBottomIcon.m_buildingShopBtn;
        yield return new WaitUntil(() => { return buildingShopBtn != null && buildingShopBtn.gameObject.activeInHierarchy; });
        if (buildingShopBtn != null)
        {
            var target = buildingShopBtn.GetComponent<RectTransform>();
            if (target != null)
            {
                yield return ShowTipsAndPointOnUI(target, true);
            }
        }
        EndTeacher(m_TEACHER, m_TEACHER.NEXT_ID);
    }
    #endregion

    #region 点击工作与住房提升属性显示界面
    /// <summary>
    /// Points at the people count when its object exists; otherwise the step ends at once.
    /// JobsTeacher does the same for the job count.
    /// </summary>
    IEnumerator PopulationTeacher()
    {
        yield return HideAllPopout();
        var populationAndJobs = TT2ControlCenter.Instance.m_uiController.m_populationAndJobs;
        if (populationAndJobs.m_peopleCountItem.m_obj != null)
        {
            yield return ShowTipsAndPointOnUI(populationAndJobs.m_peopleCountItem.m_obj.GetComponent<RectTransform>(), true);
        }

        EndTeacher(m_TEACHER, m_TEACHER.NEXT_ID);
    }
    IEnumerator JobsTeacher()
    {
        yield return HideAllPopout();
        var populationAndJobs = TT2ControlCenter.Instance.m_uiController.m_populationAndJobs;
        if (populationAndJobs.m_jobCountItem.m_obj != null)
        {
            yield return ShowTipsAndPointOnUI(populationAndJobs.m_jobCountItem.m_obj.GetComponent<RectTransform>(), true);
        }
        EndTeacher(m_TEACHER, m_TEACHER.NEXT_ID);
    }
    #endregion

    #region 移动建筑流程
    /// <summary>
    /// Runs a per-frame guide until a move to the target cell is reported, then removes the guide
    /// objects. It does not end the step; any ending comes from other code.
    /// </summary>
    IEnumerator MoveBuilding()
    {
        yield return HideAllPopout();
        var fromPosition = new CellPosition(m_TEACHER.POSITION[0], m_TEACHER.POSITION[1]);
        var toPosition = new CellPosition(m_TEACHER.POSITION[2], m_TEACHER.POSITION[3]);
        // Both flags are reset first, so a press or move reported before this step cannot finish
        // it early.
        m_isMovedBuilding = false;
        m_isPressPos = false;
        UITeacherMask_PointTo3D pointTo3D = null;
        UITeacherMask_Drag3D drag3D = null;
        UITeacherMask_PopoutTips tips = null;
        // Each check rebuilds the hints from the current flags: moved removes all hints and
        // finishes; pressed shows the drag arrow and move tip; otherwise, in the Normal operation
        // state, it shows the long-press pointer. In any other state the hints stay as they are.
        yield return new WaitUntil(() =>
        {
            if (m_isMovedBuilding)
            {
                if (pointTo3D != null)
                {
                    GameObject.Destroy(pointTo3D.gameObject);
                    pointTo3D = null;
                }
                if (drag3D != null)
                {
                    GameObject.Destroy(drag3D.gameObject);
                    drag3D = null;
                }
                if (tips != null)
                {
                    GameObject.Destroy(tips.gameObject);
                    tips = null;
                }

                return true;
            }
            if (m_isPressPos)
            {
                if (pointTo3D != null)
                {
                    GameObject.Destroy(pointTo3D.gameObject);
                    pointTo3D = null;
                }
                if (drag3D == null)
                {
                    drag3D = GameObject.Instantiate(m_drag3DPrefab, m_prefabParent);
                    drag3D.SetData(fromPosition.m_localPosition, toPosition.m_localPosition);
                }
                if (tips == null)
                {
                    tips = GameObject.Instantiate(m_popoutTipsPrefab, m_prefabParent);
                    tips.GetComponent<Image>().raycastTarget = false;
                }
                tips.SetData("移动建筑到指定位置");
                tips.SetTipsPosition(drag3D.m_circleRect);
            }
            else if (TT2ControlCenter.Instance.m_buildingOperation.State == EBuildingOperationState.Normal)
            {
                // Switching back from the drag hint destroys the arrow and reuses the tip with the
                // long-press text.
                if (pointTo3D == null)
                {
                    pointTo3D = GameObject.Instantiate(m_pointPrefab, m_prefabParent);
                    pointTo3D.SetData(fromPosition.m_localPosition);
                }
                if (drag3D != null)
                {
                    GameObject.Destroy(drag3D.gameObject);
                    drag3D = null;
                }
                if (tips == null)
                {
                    tips = GameObject.Instantiate(m_popoutTipsPrefab, m_prefabParent);
                    tips.GetComponent<Image>().raycastTarget = false;
                }
                tips.SetData("长按建筑");
                tips.SetTipsPosition(pointTo3D.m_circleRect);
            }
            return false;
        });
    }

    #endregion

    #region 去钻石商店
    /// <summary>
    /// Highlights the buy-diamond button with DESCRIPTION and ends once the BuyDiamond popout is
    /// showing; a missing button ends the step at once.
    /// </summary>
    IEnumerator BuyDiamondTeacher()
    {
        yield return HideAllPopout();
        var buyDiamondBtn = TT2ControlCenter.Instance.m_uiController.m_buyDiamondBtn;
        if (buyDiamondBtn != null)
        {
            yield return WaitToClickAndOpenPopout(buyDiamondBtn.GetComponent<RectTransform>(), EPopoutType.BuyDiamond, m_TEACHER.DESCRIPTION);
        }
        EndTeacher(m_TEACHER, m_TEACHER.NEXT_ID);
    }

    /// <summary>
    /// Points a tip at the bag button and ends once that tip is clicked; a missing button ends the
    /// step at once.
    /// </summary>
    IEnumerator OpenBagTeacher()
    {
        yield return HideAllPopout();
        var bagBtn = TT2ControlCenter.Instance.m_uiController.m_bagButton;
        if (bagBtn != null)
        {
            yield return ShowTipsAndPointOnUI(bagBtn.GetComponent<RectTransform>(), true);
        }
        EndTeacher(m_TEACHER, m_TEACHER.NEXT_ID);
    }

    /// <summary>
    /// 点击动态地皮按钮 添加随机卡片(盲盒)
    /// </summary>
    IEnumerator AddRandomShopItemTeacher()
    {
        // Highlights the add button on the random building panel and ends once the
        // RemoveRandomBuildingAd popout is showing.
        yield return HideAllPopout();
        var addRandomShopItemBtn = TT2ControlCenter.Instance.m_uiController.m_bottomController.m_randomBuiding.m_addRemoveCountBtn;
        if (addRandomShopItemBtn != null)
        {
            yield return WaitToClickAndOpenPopout(addRandomShopItemBtn.GetComponent<RectTransform>(), EPopoutType.RemoveRandomBuildingAd, m_TEACHER.DESCRIPTION);
        }
        EndTeacher(m_TEACHER, m_TEACHER.NEXT_ID);
    }

    /// <summary>
    /// Highlights the target, adds a non-blocking tip only when a description is given, and returns
    /// once the popout is showing. A null target returns at once without waiting.
    /// </summary>
    IEnumerator WaitToClickAndOpenPopout(RectTransform targetUI, EPopoutType popoutType, string description = "")
    {
        if (targetUI != null)
        {
            m_clickMask.SetData(targetUI);
            UITeacherMask_PopoutTips tips = null;
            if (!string.IsNullOrEmpty(description))
            {
                tips = GameObject.Instantiate(m_popoutTipsPrefab, m_prefabParent);
                tips.SetData(description);
                tips.SetTipsPosition(targetUI);
                tips.GetComponent<Image>().raycastTarget = false;
            }

            // Checked with PopoutIsShowing, so the wait ends when the popout appears by any route,
            // not only by clicking this target.
            yield return new WaitUntil(() => { return TT2ControlCenter.Instance.m_popoutMgr.PopoutIsShowing(popoutType); });

            m_clickMask.Clear();
            if (tips != null)
            {
                GameObject.Destroy(tips.gameObject);
                tips = null;
            }
        }
    }

    /// <summary>
    /// Opens the diamond shop by its button, then highlights the series tab and waits until that
    /// series is selected; with no shop button nothing happens.
    /// </summary>
    IEnumerator OpenDiamondShop(int seriesID)
    {
        var target = GameObject.FindObjectOfType<UIDiamondBuildingButton>();
        if (target != null)
        {
            yield return WaitToClickAndOpenPopout(target.GetComponent<RectTransform>(), EPopoutType.DiamondBuildings);
            var diamondBuildings = TT2ControlCenter.Instance.m_popoutMgr.GetShowingPopout(EPopoutType.DiamondBuildings);
            if (diamondBuildings != null)
            {
                var diamondShop = (Popout_DiamondShop)diamondBuildings;
                // Each button with a matching series is highlighted in turn; once the series is
                // selected, waits for any later duplicates pass on the first check.
                foreach (var button in diamondShop.m_buildingTypes)
                {
                    if (button.m_buildingSeriesID == seriesID)
                    {
                        m_clickMask.SetData(button.GetComponent<RectTransform>());
                        yield return new WaitUntil(() => { return diamondShop.m_selectBuildingSeriesID == seriesID; });
                        m_clickMask.Clear();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Opens the diamond shop on the series, highlights the research buy button until m_buyTimes
    /// goes above 1, and then clears the popouts before ending.
    /// </summary>
    IEnumerator UpgradeProduction()
    {
        yield return HideAllPopout();
        int seriesID = m_TEACHER.BUILDING_TYPE_ID;
        yield return OpenDiamondShop(seriesID);

        var popout = TT2ControlCenter.Instance.m_popoutMgr.GetShowingPopout(EPopoutType.DiamondBuildings);

        if (popout != null)
        {
            var researchItem = ((Popout_DiamondShop)popout).m_researchItem;
            if (researchItem != null)
            {
                m_clickMask.SetData(researchItem.m_buyExpBtn.GetComponent<RectTransform>());


                yield return new WaitUntil(() => { return researchItem.m_equipmentData.m_buyTimes > 1; });
                m_clickMask.Clear();

                yield return HideAllPopout();
            }
        }
        EndTeacher(m_TEACHER, m_TEACHER.NEXT_ID);
    }

    /// <summary>
    /// Opens the diamond shop on the series, highlights MISSION_BUILDING_ID's icon until any
    /// building is selected, then highlights buy until the shop closes.
    /// </summary>
    IEnumerator BuyBuildingInDiamond()
    {
        yield return HideAllPopout();

        //在钻石建筑列表选择建筑
        int seriesID = m_TEACHER.BUILDING_TYPE_ID;
        int buildingID = m_TEACHER.MISSION_BUILDING_ID;
        yield return OpenDiamondShop(seriesID);
        PopoutBase popout = TT2ControlCenter.Instance.m_popoutMgr.GetShowingPopout(EPopoutType.DiamondBuildings);
        if (popout != null)
        {
            var diamondShop = (Popout_DiamondShop)popout;
            var iconTarget = diamondShop.m_buildingList.GetBuildingIconInBuildingID(buildingID);
            if (iconTarget != null)
            {
                m_clickMask.SetData(iconTarget.GetComponent<RectTransform>());
                // Any selected id other than 0 moves on, even one that differs from
                // MISSION_BUILDING_ID.
                yield return new WaitUntil(() => { return diamondShop.m_buildingList.SelectBuildingID != 0; });
                //购买选择的建筑
                m_clickMask.SetData(diamondShop.m_buyBuildingBtn.GetComponent<RectTransform>());
                yield return new WaitUntil(() => { return diamondShop == null; });
                m_clickMask.Clear();
            }
        }

        EndTeacher(m_TEACHER, m_TEACHER.NEXT_ID);
    }
    /// <summary>
    /// Keeps a drag hint from fromTarget to toTarget until fromTarget compares equal to null, as a
    /// destroyed RectTransform does; then it removes the hint and clears the mask.
    /// </summary>
    IEnumerator DragToTrash(RectTransform fromTarget, RectTransform toTarget)
    {
        UITeacherMask_Darg uiDrag = null;
        yield return new WaitUntil(() =>
        {
            if (fromTarget == null)
            {
                if (uiDrag != null)
                {
                    GameObject.Destroy(uiDrag.gameObject);
                    uiDrag = null;
                }
                m_clickMask.Clear();
                return true;
            }
            if (uiDrag == null)
            {
                uiDrag = GameObject.Instantiate(m_dragPrefab, m_prefabParent);
                uiDrag.SetData(fromTarget, toTarget);
            }
            return false;
        });
    }

    IEnumerator RemoveShopItem()
    {
        yield return HideAllPopout();

        var populationAndJobs = TT2ControlCenter.Instance.m_uiController.m_bottomController.m_randomBuiding;
        var trash = TT2ControlCenter.Instance.m_uiController.m_trash;
        // The trash is opened in teaching mode for the drag and always hidden again afterwards,
        // even when there was no card to drag.
        trash.m_isTeaching = true;
        trash.Show();
        // ShopItem may be missing, so its RectTransform is read only when it is present.
        var fromTarget = populationAndJobs.ShopItem != null ? populationAndJobs.ShopItem.GetComponent<RectTransform>() : null;
        var toTarget = trash.m_trashTrans;
        if(populationAndJobs.ShopItem != null)
            yield return DragToTrash(fromTarget, toTarget);

        trash.m_isTeaching = false;
        trash.Hide();
        EndTeacher(m_TEACHER, m_TEACHER.NEXT_ID);
    }

    #endregion

    #region 打挖土机
    /// <summary>
    /// Finds the first wasteland that is unlocked and not yet dug, moves the camera to it, then
    /// guides the dig slider and the pay dialog. With no such wasteland, the step ends at once.
    /// </summary>
    IEnumerator DigUpTeacher()
    {
        yield return HideAllPopout();
        CellPosition cellPosition = null;

        BuildingData_Wasteland wasteLandData = null;
        // The loop stops at the first wasteland that is unlocked and not dug. If none qualifies,
        // wasteLandData may still point at the last wasteland checked, but cellPosition stays
        // null, so the guide below is skipped.
        foreach (var item in TT2ControlCenter.Instance.m_mapData.m_buildingDatas)
        {
            if (item.m_BUILDING_DATA.m_type == EBuildingType.Wasteland)
            {
                wasteLandData = item as BuildingData_Wasteland;
                if (!wasteLandData.m_obsIsLock && !wasteLandData.m_digFinish)
                {
                    cellPosition = wasteLandData.m_pos;
                    break;
                }
            }
        }

        //先找到挖土机
        if (cellPosition != null && wasteLandData != null)
        {
            //让主相机看向挖土机
            yield return MoveCameraToLookAtBuilding(cellPosition, false);

            var icon = TT2ControlCenter.Instance.m_follow3DUI.GetIcon(cellPosition);
            if (icon != null)
            {
                var wasteLandIcon = icon as UIBuildingHeadIcon_Obstacle;
                if (wasteLandIcon)
                {
                    PopoutBase popout = null;//弹窗对象
                    UITeacherMask_PopoutTips tips = null;//游戏指引板
                    // Each frame this finishes when digging is done or the ask dialog appears;
                    // until then it keeps the slider highlighted and the tip shown.
                    yield return new WaitUntil(() =>
                    {

                        if (wasteLandData.m_digFinish)
                        {
                            return true;
                        }
                        //点击滑动条弹出 付工资弹窗
                        popout = TT2ControlCenter.Instance.m_popoutMgr.GetShowingPopout(EPopoutType.AskDialog);
                        if (popout != null)
                        {
                            return true;
                        }
                        else
                        {
                            // The mask is pointed at the slider only while it has no target, so an
                            // existing highlight is not reset each frame.
                            if (m_clickMask.m_target == null)
                            {
                                //指针指着建筑的时候，不再次更换指针指向
                                m_clickMask.SetData(wasteLandIcon.m_digSlider.GetComponent<RectTransform>());
                            }
                            if (tips == null)
                            {
                                //游戏指引板出现在滑动条的右边
                                tips = GameObject.Instantiate(m_popoutTipsPrefab, m_prefabParent);
                                tips.SetData(m_TEACHER.DESCRIPTION);
                                tips.SetTipsPosition(wasteLandIcon.GetComponent<RectTransform>());
                                tips.GetComponent<Image>().raycastTarget = false;
                            }
                        }
                        return false;
                    });

                    if (tips != null)
                    {
                        Destroy(tips.gameObject);
                        tips = null;
                    }
                    // A null popout here means the digging finished before any dialog appeared, so
                    // there is no confirm button to highlight.
                    if (popout != null)
                    {
                        //指针由滑动条换到付款弹窗
                        var dialog = popout as Popout_AskDialog;
                        m_clickMask.SetData(dialog.m_comfirm.GetComponent<RectTransform>());
                        yield return new WaitUntil(() => { return dialog == null || wasteLandData.m_digFinish; });
                    }
                }
            }
            m_clickMask.Clear();
        }
        // Reached on every path, including when no wasteland or icon was found, so the chain
        // always moves on to NEXT_ID.
        EndTeacher(m_TEACHER, m_TEACHER.NEXT_ID);
    }

    #endregion

    #endregion
}
