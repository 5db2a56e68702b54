/*
 * Runs the battle screen. Init turns the map's success conditions and on-map tools into two
 * dictionaries of counters, each shown by a label and tween. SetBattleController then hands those
 * same dictionary objects to the battle controller, which updates them during play. Pressing run
 * collects code actions from the run list's drag items, locks editing, slides the list aside and
 * starts the controller after a short real-time delay. Stopping, or the restart event, undoes
 * those UI changes. While the program runs, the scroll-view event keeps the pointer next to the
 * current action and scrolls the list when it leaves the visible band.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using csproto;
using TelmeDex;

public class UIBattle : UIBase
{
    public float m_pointerOffset_X;
    public UIButton m_timeScaleBtn;
    public UISprite m_boosting;
    public UISprite m_unBoost;
    public UIRunButton m_runCodeBtn;
    public UIRunListPanel m_runList;
    public UIAnswer m_uiAnswer;
    public UIActionListPanel m_actionList;
    public UIGrid m_successConditionGrid;
    public UIGrid m_toolGrid;
    public GameObject m_successInfoPrefab;
    public GameObject m_toolInfoPrefab;
    public Transform m_pointer;
    public UICloseButton m_closeBtn;
    public DaldanexLabel m_levelName;
    public DaldanexLabel m_stepsCountLabel;
    public UIInitilize m_uiInitilize;

    /// <summary>
    /// Assigned only through SetBattleController; the run and stop handlers call it without a null
    /// check.
    /// </summary>
    BattleController m_battleController;
    public BattleMapController m_mapController;
    /// <summary>
    /// Keyed by success-condition ID; the same dictionary object is shared with the battle
    /// controller.
    /// </summary>
    Dictionary<int, GetCollectableData> m_curGetStarDictionary;
    /// <summary>
    /// Keyed by tile ID of each tool found on the map; also shared with the battle controller.
    /// </summary>
    Dictionary<int, GetCollectableData> m_curGetToolDictionary;
    /// <summary>
    /// Half the run-list panel height, measured in SetToRunMode after the list has moved; it stays
    /// 0 until the first run.
    /// </summary>
    float m_paneloffest;
    /// <summary>
    /// Mirrors Time.timeScale: true means 2x, false means 1x.
    /// </summary>
    bool m_isBoosting = false;


    protected override SysEventData[] GetUIEventMap()
    {
        SysEventData[] eventMap = new SysEventData[]
        {
            new SysEventData(GameEventID.UIEvent_BattleHideUI, Hide),
            new SysEventData(GameEventID.UIEvent_BattleShowUI, Show),
            new SysEventData(GameEventID.UIEvent_RestartGame, RestartGame),
            new SysEventData(GameEventID.UIEvent_REFRESH_SCROLLVIEW, UpdateScrollView),
        };

        return eventMap;
    }

    protected override void OnStarted()
    {
        // The pointer stays hidden until run mode starts.
        m_pointer.gameObject.SetActive(false);
        UIEvents();
    }

    protected override void OnDestroyed()
    {
    }

    protected override void OnShowed(IEvent evt)
    {
    }

    protected override void OnHided(IEvent evt)
    {
    }


    /// <summary>
    /// Must be called before SetBattleController, because that method copies the dictionary
    /// references created here; in the reverse order the controller would get null or stale
    /// dictionaries.
    /// </summary>
    public void Init(BattleMapController mapController, string mapName)
    {
        m_mapController = mapController;
        // 初始化过关条件
        InitSuccessConditions();
        // 初始化道具收集
        InitToolCollections();
        SetMapName(mapName);
    }

    /// <summary>
    /// 设置战斗主逻辑脚本
    /// </summary>
    public void SetBattleController(BattleController bc)
    {
        m_battleController = bc;
        // Dictionaries are reference types, so the controller's count updates show up in the same
        // GetCollectableData widgets built here.
        m_battleController.m_curGetStarDatas = m_curGetStarDictionary;
        m_battleController.m_curGetToolDatas = m_curGetToolDictionary;
    }

    void SetMapName(string mapName)
    {
        m_levelName.Text = mapName;
    }

    void InitLevelName(int mainLineLevel)
    {
        if (m_levelName == null)
            return;

        // A non-zero ID is looked up in the levels table; an ID missing from the table leaves the
        // label unchanged.
        if (mainLineLevel != 0)
        {
            LEVELS_DATA cdl_Data;
            string levelOnlyName = "";
            string levelName = "";
            if (DICT_LEVELS.Para.TryGetValue(mainLineLevel, out cdl_Data))
            {
                // Example: BYTES "Battle1-5" with NAME "Forest" gives the label "1-5 Forest".
                levelOnlyName = cdl_Data.BYTES.Replace("Battle", "");
                levelName = string.Format("{0} {1}", levelOnlyName, cdl_Data.NAME);
                m_levelName.Text = levelName;
            }
        }
        else
        {
            m_levelName.Text = m_mapController.MapName;
        }
    }

    /// <summary>
    /// 初始化过关条件
    /// </summary>
    void InitSuccessConditions()
    {
        // A fresh dictionary is made on every call, which also drops any references from earlier
        // calls.
        m_curGetStarDictionary = new Dictionary<int, GetCollectableData>();
        int conditionID = 0;
        int count = 0;
        GetCollectableData getCollectableData;
        foreach (var successCondition in m_mapController.SuccessConditions)
        {
            conditionID = successCondition.ConditionID;
            count = successCondition.ConditionCount;
            SUCCESS_CONDITIONS_DATA cdl_Data = null;
            // Condition IDs missing from the table are logged and skipped, so they never count
            // toward success here.
            if (DICT_SUCCESS_CONDITIONS.Para.TryGetValue(conditionID, out cdl_Data))
            {
                //如果是步数限制
                if (cdl_Data.TYPE == 1)
                {
                    // The step limit reuses the existing steps label instead of spawning a widget,
                    // so it adds no child to the success grid.
                    getCollectableData = new GetCollectableData();
                    getCollectableData.m_text = m_stepsCountLabel;
                    // The tweener is looked up among the children of the label's parent, not on
                    // the label itself.
                    getCollectableData.m_tweener = m_stepsCountLabel.transform.parent.GetComponentInChildren<UITweener>();
                    getCollectableData.m_needCount = count;
                    // Dictionary.Add throws if the map lists the same condition ID twice.
                    m_curGetStarDictionary.Add(conditionID, getCollectableData);
                    getCollectableData.UpdateCount(0, true, false);
                }
                //else if 收集资源并带入目的地
                else if (count > 0 && successCondition.ObjectIDs.Count > 0)
                {
                    // Only the first object ID supplies the icon. Conditions with a zero count or
                    // no object IDs get no entry at all.
                    int objectID = successCondition.ObjectIDs[0];
                    // The indexer throws if the object ID is not in the tile table, because no
                    // TryGetValue guards it.
                    string icon = DICT_TILE_BEHAVIOR_PREFAB.Para[objectID].ICON;
                    getCollectableData = CreateCollectionInfoPrefab(icon, m_successInfoPrefab, m_successConditionGrid.transform);
                    getCollectableData.m_needCount = count;
                    m_curGetStarDictionary.Add(conditionID, getCollectableData);
                    getCollectableData.UpdateCount(0, false, false);
                }
            }
            else
            {
                Debugger.LogError("[jdoe] SuccessConditionID：{0}不存在  策划查表有没有写错,没有再找程序查", conditionID);
            }
        }

        // The grid is hidden when nothing was spawned into it. For example, a map whose only
        // condition is a step limit leaves the grid empty, so it is hidden.
        if (m_successConditionGrid.transform.childCount != 0)
        {
            m_successConditionGrid.repositionNow = true;
        }
        else
        {
            m_successConditionGrid.transform.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 初始化道具收集
    /// </summary>
    void InitToolCollections()
    {
        // Each tool on the map gets a counter starting at 0, whatever the map's stored value is.
        m_curGetToolDictionary = new Dictionary<int, GetCollectableData>();
        GetCollectableData getCollectableData;
        foreach (var toolOnMap in m_mapController.ToolsOnMap)
        {
            TILE_BEHAVIOR_PREFAB_DATA cdl_Data = null;
            int tileID = toolOnMap.Key;
            // The map's value for this tool is discarded; only the key is used.
            int _ = toolOnMap.Value;
            if (DICT_TILE_BEHAVIOR_PREFAB.Para.TryGetValue(tileID, out cdl_Data))
            {
                getCollectableData = CreateCollectionInfoPrefab(cdl_Data.ICON, m_toolInfoPrefab, m_toolGrid.transform);
                // The counter is reset before it is registered and displayed.
                getCollectableData.Reset();
                m_curGetToolDictionary.Add(tileID, getCollectableData);
                getCollectableData.UpdateCount(0, false, false);
            }
            else
            {
                Debugger.LogError("[jdoe] toolID：{0}不存在  策划查表有没有写错,没有再找程序查", tileID);
            }
        }

        if (m_toolGrid.transform.childCount != 0)
        {
            m_toolGrid.repositionNow = true;
        }
        else
        {
            m_toolGrid.transform.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 创建收集信息（第一格过关条件/工具收集数量）
    /// </summary>
    GetCollectableData CreateCollectionInfoPrefab(string iconPath, GameObject infoPrefab, Transform parent)
    {
        Debugger.Log("[-><color=#9400D3>[jdoe] 创建胜利条件框 iconPath = {0} </color>", iconPath);

        // The spawned widget's label and tweener become the counter's display; the icon texture is
        // loaded by path.
        GetCollectableData getCollectableData = new GetCollectableData();
        GameObject icon = GameObject.Instantiate(infoPrefab);
        icon.GetComponentInChildren<UITexture>().mainTexture = ResLoader.Load<Texture>(iconPath);
        getCollectableData.m_text = icon.GetComponentInChildren<DaldanexLabel>();
        getCollectableData.m_tweener = icon.GetComponentInChildren<UITweener>();
        // Setting Transform.parent keeps world scale, so localScale is reset to one afterwards to
        // match the grid's scale.
        icon.transform.parent = parent;
        icon.transform.localScale = Vector3.one;
        return getCollectableData;
    }

    /// <summary>
    /// Toggles between double and normal game speed, swaps the two indicator sprites, and saves the
    /// scale under the "BattleTimeScale" preference key.
    /// </summary>
    public void SetBattleBoostUp(bool b)
    {
        Time.timeScale = b ? 2 : 1;
        m_isBoosting = b;
        PlayerPrefs.SetFloat("BattleTimeScale", Time.timeScale);
        m_boosting.gameObject.SetActive(m_isBoosting);
        m_unBoost.gameObject.SetActive(!m_isBoosting);
    }

    /// <summary>
    /// Counts every action in the run list, including the children nested inside complex actions.
    /// Example: [A, C{B, D{E}}] gives A=1, C=1, B=1, D=1, E=1, for a total of 5.
    /// </summary>
    public int GetActionCount()
    {
        List<AnswerAction> answerActions = new List<AnswerAction>();
        UICountableDragItem dragItem;
        var runlistTransfmrms = m_runList.m_runListTable.GetChildList();
        foreach (Transform trans in runlistTransfmrms)
        {
            dragItem = trans.GetComponent<UICountableDragItem>();
            if (dragItem != null)
            {
                dragItem.GetAnswerAction(answerActions);
            }
        }
        int cnt = 0;
        foreach (var oAction in answerActions)
        {
            cnt++;
            ComplexAnswerAction cAction = oAction as ComplexAnswerAction;
            if (cAction != null)
            {
                cnt += GetAnswerActionsCount(cAction.m_kidList);
            }
        }
        return cnt;
    }
    /// <summary>
    /// Each action counts 1, plus the recursive count of its children when it is a
    /// ComplexAnswerAction.
    /// </summary>
    int GetAnswerActionsCount(List<AnswerAction> answerList)
    {
        int cnt = 0;
        foreach (var oAction in answerList)
        {
            cnt++;
            ComplexAnswerAction cAction = oAction as ComplexAnswerAction;
            if (cAction != null)
            {
                cnt += GetAnswerActionsCount(cAction.m_kidList);
            }
        }
        return cnt;
    }

    private void UIEvents()
    {
        // The close button uses a listener delegate; the other three use EventDelegate.Set, which
        // replaces any delegates already on the button.
        UIEventListener.Get(m_closeBtn.gameObject).onClick = (go) => { OnClicked_Close(); };
        EventDelegate.Set(m_runCodeBtn.m_runButton.onClick, OnClicked_RunCode);
        EventDelegate.Set(m_runCodeBtn.m_stopButton.onClick, OnClicked_StopRuningCode);
        EventDelegate.Set(m_timeScaleBtn.onClick, OnClicked_ChangeTimeScale);
    }

    private void OnClicked_ChangeTimeScale()
    {
        SetBattleBoostUp(!m_isBoosting);
    }
    void OnClicked_StopRuningCode()
    {
        // Stopping raises the restart event (handled here by RestartGame) and then reports a
        // battle failure with a reason text.
        m_battleController.Stop();
        GameSystem.EventMgr.TriggerEvent(new GameEvent(GameEventID.UIEvent_RestartGame));
        GameSystem.EventMgr.TriggerEvent(new GameEvent(SYS_EVENT.BATTLE_FAIL, "点击停止键"));
    }
    void OnClicked_Close()
    {
        // The return dialog depends on the state the game was in before the battle.
        if (GameRoot.PreState == EGameStateType.LevelCustom)
        {
            GameSystem.EventMgr.TriggerEvent(new GameEvent(GameEventID.UIEvent_ShowCustomLevelReturn));
        }
        else
        {
            GameSystem.EventMgr.TriggerEvent(new GameEvent(GameEventID.UIEvent_ShowReturn));
        }
    }

    /// <summary>
    /// 运行按钮按下，点击后屏蔽操作，关闭case逻辑，光标走出U型，执行指令
    /// </summary>
    void OnClicked_RunCode()
    {
        Debugger.Log("程序开始运行...");
        // For a map with an ID, a run request is sent to the server on every press, before the run
        // list is checked and even if the run is then refused.
        if (!string.IsNullOrEmpty(m_mapController.MapID))
        {
            CSMsgReqBody body = new CSMsgReqBody();
            int protoID = body.Construct(typeof(CSReqRunCustomLevel));
            body.RunCustomLevel.mapId = m_mapController.MapID;
            GameSystem.NetSys.SendMsg(body, protoID, 0u);
        }

        List<CodeAction> codeActions = new List<CodeAction>();
        // canRun starts false, so a run list with no drag items never starts.
        bool canRun = false;
        List<Transform> runlistTransfmrms = m_runList.m_runListTable.GetChildList();
        UICountableDragItem dragItem = null;
        //遍历获取所有动作，如果发现一个case没有关闭世界即提示错误，并返回
        foreach (Transform trans in runlistTransfmrms)
        {
            dragItem = trans.GetComponent<UICountableDragItem>();
            if (dragItem != null)
            {
                // Each item is disabled before filling. The loop stops at the first item that
                // fails, so later items are never disabled; the else branch below re-enables all
                // of them.
                dragItem.DisableDragItem();
                canRun = dragItem.FillActionList(codeActions);

                //一旦返回false，提示操作者出了问题,不执行程序
                if (!canRun)
                {
                    break;
                }
            }
        }

        //可继续执行
        if (canRun)
        {
            // Returns the list to its start before the pointer begins following actions.
            m_runList.m_runListScrollView.ResetPosition();
            //控制角色动作
            m_battleController.m_actionList = codeActions;
            //更改按钮状态
            m_runCodeBtn.SetToRunMode();
            //隐藏描述，屏蔽拖拽清空
            UnitySingleton<DragDropManager>.Instance.HideAllPanel();
            //关闭拖拽可塞框
            UnitySingleton<DragDropManager>.Instance.SetGirdable(false);
            //启动协程
            StartCoroutine(SetToRunMode());
        }
        else
        {
            foreach (Transform trans in runlistTransfmrms)
            {
                dragItem = trans.GetComponent<UICountableDragItem>();
                dragItem.EnableDragItem();
            }
        }
    }

    /// <summary>
    /// Runs as a coroutine so the list can finish sliding before play begins.
    /// WaitForSecondsRealtime keeps the 0.35 s wait the same at either time scale.
    /// </summary>
    IEnumerator SetToRunMode()
    {
        m_runList.m_dragCollider.enabled = false;
        UnitySingleton<DragDropManager>.Instance.SetGirdable(false);
        m_runList.MoveToLeft();
        m_closeBtn.Hide();
        m_actionList.Show();
        m_uiAnswer.HideAnswerBtn();
        // 等待当前队列移动
        yield return new WaitForSecondsRealtime(0.35f);
        // 光标动画
        m_pointer.gameObject.SetActive(true);
        // Measured only after the wait, once the list has moved; UpdateScrollView uses it as the
        // edge of the visible band.
        m_paneloffest = m_runList.m_runListScrollView.panel.height / 2;
        if (m_uiAnswer != null)
        {
            m_uiAnswer.HideAnswerList();
        }
        // The controller starts only after all run-mode UI changes are in place.
        m_battleController.Play();
    }
    /// <summary>
    /// Undoes SetToRunMode and re-enables the drag items. It is reached through the restart event,
    /// which both the stop button and the victory screen's restart trigger.
    /// </summary>
    bool RestartGame(IEvent evt)
    {
        m_runCodeBtn.EnableRunButton();
        m_runList.MoveToRight();
        m_closeBtn.Show();
        m_actionList.Hide();
        m_pointer.gameObject.SetActive(false);
        ResetDragItems();
        m_runList.m_dragCollider.enabled = true;
        m_uiAnswer.ShowAnswerBtn();
        return false;
    }

    void ResetDragItems()
    {
        List<Transform> runlistTransfmrms = m_runList.m_runListTable.GetChildList();
        UICountableDragItem dragItem = null;
        foreach (Transform trans in runlistTransfmrms)
        {
            dragItem = trans.GetComponent<UICountableDragItem>();
            dragItem.EnableDragItem();
        }
    }
    /// <summary>
    /// Keeps the pointer on the current action during a run. It takes the action's outline box,
    /// shifts it 15 units left and converts it into the scroll view parent's space, then scrolls if
    /// it is outside the band from -offset+40 to +offset.
    /// </summary>
    bool UpdateScrollView(IEvent evt)
    {
        // The event's first parameter must be an ActionParameters.
        ActionParameters actionParam = (ActionParameters)(evt.GetParam1());
        UIWidget box = actionParam.m_currentAction.m_relativeDragItem.m_outLineBox;
        Vector3 pos = box.transform.localPosition;
        pos.x -= 15;
        pos = box.transform.parent.TransformPoint(pos);
        Vector3 targetPos = m_runList.m_runListScrollView.transform.parent.InverseTransformPoint(pos);
        // Example: a panel height of 600 gives an offset of 300, so the band is -260 to 300. A box
        // at y -280 scrolls with -1, at 310 with +1, and at 0 nothing scrolls.
        float yoffset = -m_paneloffest + 40;
        if (targetPos.y < yoffset)
        {
            targetPos = m_runList.m_runListScrollView.transform.InverseTransformPoint(pos);
            m_runList.m_runListScrollView.Scroll(-1f);
        }
        else if (targetPos.y > (yoffset = m_paneloffest))
        {
            m_runList.m_runListScrollView.Scroll(1f);
        }
        // The pointer is placed m_pointerOffset_X to the left of the box and 5 units lower,
        // converted to world space.
        pos = box.transform.localPosition;
        pos.x -= m_pointerOffset_X;
        pos.y -= 5f;
        pos = box.transform.parent.TransformPoint(pos);
        m_pointer.position = pos;
        return false;
    }
}
