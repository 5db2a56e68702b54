using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using csproto;

public class BattleController : MonoBehaviour
{
    private PlayerController m_player;
    private BattleMapController m_mapController;
    private ActionParameters m_paras;
    private List<SpecialTileBehavior> m_specialTiles;
    private int m_storyLevel;
    private bool m_isRunning;

    public CodeActionStatus m_curActionStatus;
    public bool m_hadRunActions;
    public List<CodeAction> m_actionList;
    public Dictionary<int, GetCollectableData> m_curGetStarDatas;
    public Dictionary<int, GetCollectableData> m_curGetToolDatas;
    private List<SuccessCondition> m_successConditions;

    public List<SpecialTileBehavior> SpecialTiles { get { return m_specialTiles; } }
    public List<SuccessCondition> SuccessConditions
    {
        get
        {
            if (m_successConditions == null)
            {
                m_successConditions = new List<SuccessCondition>();
            }
            return m_successConditions;
        }
    }

    void Awake()
    {
        GameSystem.EventMgr.AddListener((int)SysEvent.RestartGame, RestartGame);
        GameSystem.EventMgr.AddListener((int)SysEvent.MonsterHasKilled, UpdateMonsterKillCount);
        GameSystem.EventMgr.AddListener((int)SysEvent.QuitCustomMap, SendReqQuitCustomMap);
        m_specialTiles = new List<SpecialTileBehavior>(8);
        m_hadRunActions = false;
    }

    void OnDestroy()
    {
        Debugger.LogDebug("[dev] BattleController has been Destroy!!!");
        GameSystem.EventMgr.DetachListener((int)SysEvent.RestartGame, RestartGame);
        GameSystem.EventMgr.DetachListener((int)SysEvent.MonsterHasKilled, UpdateMonsterKillCount);
        GameSystem.EventMgr.DetachListener((int)SysEvent.QuitCustomMap, SendReqQuitCustomMap);
    }

    bool SendReqQuitCustomMap(IEvent evt)
    {
        csproto.CSMsgReqBody reqBody = new csproto.CSMsgReqBody();
        var bodyFieldID = reqBody.Construct(typeof(csproto.CSReqQuitCustomMap));
        reqBody.QuitCustomMap.mapID = m_mapController.MapID;
        GameSystem.NetSys.SendMsg(reqBody, bodyFieldID);

        GameSystem.EventMgr.TriggerEvent(new GameEvent((int)SysEvent.HideShowCustomMapCourtin));

        return false;
    }
    
    bool RestartGame(IEvent evt)
    {
        ResetPetPos();
        GameLose();
        return false;
    }

    bool UpdateMonsterKillCount(IEvent evt)
    {
        int monsterID = (int)evt.GetParam1();

        if (m_storyLevel != 0)
        {
            csproto.CSMsgReqBody reqBody = new csproto.CSMsgReqBody();
            var bodyFieldID = reqBody.Construct(typeof(csproto.CSReqHitMonsterInMainLineLevel));
            reqBody.HitMonster.levelID = (uint)m_storyLevel;
            reqBody.HitMonster.monsterID = (uint)monsterID;
            GameSystem.NetSys.SendMsg(reqBody, bodyFieldID);
        }

        return false;
    }

    IEnumerator DoActions()
    {
        int actionIndex = 0;
        m_curActionStatus = CodeActionStatus.Succeed;

        // 防止播放空闲动画时会干预玩家运动动画
        m_player.CancelInvoke();
        m_player.m_canPlayRandomIdleClip = false;

        while (actionIndex < m_actionList.Count)
        {
            m_curActionStatus = m_actionList[actionIndex].DoAction(m_paras);

            if (m_paras.m_lastAction != null)
            {
                m_paras.m_lastAction.m_relativeDragItem.SetOutLineBoxVisiable(false);
            }

            if (m_paras.m_currentAction != null)
            {
                m_paras.m_currentAction.m_relativeDragItem.SetOutLineBoxVisiable(true);
            }

            if (m_curActionStatus == CodeActionStatus.Running)
            {
                if (m_paras.m_currentAction is ConditionAction)
                {
                    ConditionAction action = m_paras.m_currentAction as ConditionAction;

                    bool isSuccessful = false;
                    if (action.IsInvert)
                    {
                        isSuccessful = !action.CanDoAction;
                    }
                    else
                    {
                        isSuccessful = action.CanDoAction;
                    }

                    if (isSuccessful)
                    {
                        (action.m_relativeDragItem as UIConditionDragItem).PlayConditionSuccess();
                    }
                    else
                    {
                        (action.m_relativeDragItem as UIConditionDragItem).PlayConditionFail();
                    }
                }

                GameSystem.EventMgr.TriggerEvent(new GameEvent((int)SysEvent.RemakeUICollectableCount, m_paras));   // 刷新该轮所获收集品数量UI显示
                yield return new WaitForFixedUpdate();
            }
            else if (m_curActionStatus == CodeActionStatus.Succeed)
            {
                ++actionIndex;
            }
            else
            {
                break;
            }

            // 检查通过该地块是否获取收集品
            int tileStatus = m_paras.m_curTile.Status;

            if (tileStatus != 0)
            {
                var tileType = TilePrefabDataLoader.GetTileBehaviorType(tileStatus);
                if (tileType == TileBehaviorType.Coins)
                {
                    // 检查是否为成就条件
                    int conditionID = 0;
                    foreach (SuccessCondition condition in m_mapController.SuccessConditions)
                    {
                        if (condition.ObjectIDs.Contains(tileStatus))
                            conditionID = condition.ConditionID;
                    }

                    GetCollectableData data;
                    if (m_curGetStarDatas.TryGetValue(conditionID, out data))
                    {
                        data.UpdateCount(1, true, false);
                    }

                    float animLength = m_player.PlaySpecialAnim(tileStatus);
                    ToolCollectTileBehavior coinTileBehavior = m_paras.m_curTile.m_tileTransform.GetComponent<ToolCollectTileBehavior>();
                    if (coinTileBehavior != null)
                    {
                        m_player.m_specialEffectAction = coinTileBehavior.PlayTileEffect;
                        m_specialTiles.Add(coinTileBehavior);
                    }
                    yield return new WaitForSeconds(animLength);    // 等特效播完再删除金币
                }
                else if (tileType == TileBehaviorType.Tools)
                {
                    // 检查地块行为ID是否在关卡配置表的道具ID中
                    GetCollectableData data;
                    if (m_curGetToolDatas.TryGetValue(tileStatus, out data))
                    {
                        data.UpdateCount(1, true, false);
                    }

                    float animLength = m_player.PlaySpecialAnim(tileStatus);
                    ToolCollectTileBehavior toolTileBehavior = m_paras.m_curTile.m_tileTransform.GetComponent<ToolCollectTileBehavior>();
                    if (toolTileBehavior != null)
                    {
                        m_player.m_specialEffectAction = toolTileBehavior.PlayTileEffect;
                        m_specialTiles.Add(toolTileBehavior);
                    }
                    yield return new WaitForSeconds(animLength);    // 等特效播完再删除道具
                }
            }

            yield return new WaitForFixedUpdate();
        }

        CheckIsWin(m_paras, m_curActionStatus);
    }

    void CheckIsWin(ActionParameters paras, CodeActionStatus cs)
    {
        if (cs == CodeActionStatus.ActionFailed)
        {
#if UNITY_EDITOR
            Debugger.LogDebug("[dev] 指令错误");
            Debugger.LogDebug("[dev] 最后执行指令：" + paras.m_currentAction.m_data.NAME);
#endif

            m_player.PlayFailAnim();
            GameSystem.EventMgr.TriggerEvent(new GameEvent((int)SysEvent.FailCue, "指令错误"));

            paras.m_currentAction.m_relativeDragItem.SetOutLineBoxError();
            UnitySingleton<DragDropManager>.Instance.SetGirdable(true);
        }
        else if (cs == CodeActionStatus.Succeed)
        {
            paras.m_currentAction.m_relativeDragItem.SetOutLineBoxVisiable(false);
            // 判断形象是否是朝向红色终点，如果不是则失败

            int status = paras.m_curTile.Status;
            TileBehaviorType behaviorType = TilePrefabDataLoader.GetTileBehaviorType(status);
            if (behaviorType == TileBehaviorType.EndPoint)
            {
                Debugger.LogDebug("[dev] 到达终点");

                SpecialTileBehavior specialTile = paras.m_curTile.m_tileTransform.GetComponent<SpecialTileBehavior>();
                if (specialTile != null)
                {
                    specialTile.PlayTileEffect();
                    m_specialTiles.Add(specialTile);
                }

                bool finished = false;
                int count = 0;
                if (m_mapController.m_isInEditor)
                {
                    MapDataInfo mapdata = m_mapController.MapData;
                    int collectStarCount = m_curGetStarDatas.Count;
                    int oneStarCount = (int)System.Math.Ceiling((double)(collectStarCount * 0.3f));
                    int twoStarsCount = (int)System.Math.Ceiling((double)(collectStarCount * 0.6f));
                    int threeStarsCount = collectStarCount;
                    if (oneStarCount > 0 && oneStarCount != 1 && oneStarCount == twoStarsCount)
                    {
                        oneStarCount -= 1;
                    }
                    mapdata.Scoring = new List<int>() { oneStarCount, twoStarsCount, threeStarsCount };
                }
                List<SuccessConditionInfo> panelSuccessConditionList = new List<SuccessConditionInfo>();
                foreach (var condition in m_curGetStarDatas)
                {
                    GetCollectableData data = condition.Value;
                    finished = false;
                    int conditionType = DICT_SUCCESS_CONDITIONS.Para[condition.Key].TYPE;
                    if (conditionType != (int)SuccessConditionType.CollectBKND)
                    {
                        if (data.m_needCount == 0 || data.Compeleted())
                        {
                            count++;
                            finished = true;
                        }
                    }
                    else if (data.m_needCount >= data.m_currentCount || data.m_needCount == 0)
                    {
                        count++;
                        finished = true;
                    }

                    SuccessConditionInfo suindex = new SuccessConditionInfo();
                    suindex.m_conditionID = condition.Key;
                    suindex.m_curCount = data.m_currentCount;
                    suindex.m_maxCount = data.m_needCount;
                    suindex.m_isFinished = finished;
                    panelSuccessConditionList.Add(suindex);
                }

                int starCount = GetFinalStarCount(count);
                LevelSuccessInfo successInfo = new LevelSuccessInfo(m_storyLevel);
                successInfo.SetGetStars(starCount);
                successInfo.SetSuccessCondition(panelSuccessConditionList);

                m_player.PlayWinAnim(successInfo);
            }
            else
            {
                Debugger.LogDebug("[dev] 没有到达终点");

                m_player.PlayFailAnim();
                GameSystem.EventMgr.TriggerEvent(new GameEvent((int)SysEvent.FailCue, "没有到达终点"));

                paras.m_currentAction.m_relativeDragItem.SetOutLineBoxError();
                UnitySingleton<DragDropManager>.Instance.SetGirdable(true);
            }
        }
    }

    int GetFinalStarCount(int conditionCount)
    {
        if (m_mapController.MapData != null && m_mapController.MapData.Scoring.Count > 0)
        {
            if (m_mapController.m_isInEditor)
            {
                List<int> scoring = m_mapController.MapData.Scoring;

                if (conditionCount < scoring[1])
                {
                    return 1;
                }
                if (conditionCount < scoring[2])
                {
                    return 2;
                }
                if (conditionCount >= scoring[2])
                {
                    return 3;
                }
            }
            else
            {
                List<int> scoring = m_mapController.MapData.Scoring;

                if (conditionCount == 0 || conditionCount < scoring[0])
                {
                    return 1;
                }
                if (scoring[0] <= conditionCount && scoring[1] > conditionCount)
                {
                    return 1;
                }
                if (scoring[1] <= conditionCount && scoring[2] > conditionCount)
                {
                    return 2;
                }
            }
        }

        return 3;
    }

    void GameLose()
    {
        UnitySingleton<DragDropManager>.Instance.m_canDrag = true;
        UnitySingleton<DragDropManager>.Instance.SetGirdable(true);
        ResetSpecialTiles();
        ResetSuccessCondition();
    }

    void ResetSpecialTiles()
    {
        foreach (Dictionary<int, TileData>[] level in m_paras.m_levelTileDatas)
        {
            foreach (Dictionary<int, TileData> row in level)
            {
                foreach (KeyValuePair<int, TileData> col in row)
                {
                    TileData item = col.Value;

                    if (item.Status <= 0 || item.m_tileTransform == null)
                        continue;

                    SpecialTileBehavior res = item.m_tileTransform.GetComponent<SpecialTileBehavior>();
                    if (res != null)
                    {
                        res.ResetTile();
                    }
                }
            }
        }

        for (int i = 0; i < m_specialTiles.Count; i++)
        {
            m_specialTiles[i].ResetTile();
        }
        m_specialTiles.Clear();
    }

    void ResetPetPos()
    {
        m_player.PlayRestAnim();
        m_player.ResetTransform();
    }

    void ResetSuccessCondition()
    {
        GetCollectableData bknd = null;
        int totalCount = 0;
        foreach (var condition in m_curGetStarDatas)
        {
            SUCCESS_CONDITIONS_DATA data;
            if (DICT_SUCCESS_CONDITIONS.Para.TryGetValue(condition.Key, out data))
            {
                if (data.TYPE == (int)SuccessConditionType.CollectBKND)
                {
                    bknd = condition.Value;
                    totalCount = bknd.m_currentCount;
                    break;
                }
            }
        }

        foreach (var condition in m_curGetStarDatas)
        {
            condition.Value.Reset();
        }

        if (bknd != null)
            bknd.UpdateCount(totalCount, false, true);

        foreach (var item in m_curGetToolDatas)
        {
            item.Value.Reset();
        }
    }

    public void Play()
    {
        m_isRunning = true;
        UnitySingleton<DragDropManager>.Instance.m_canDrag = false;
        m_player.RecircleFoots();
        m_paras = SetActionParameters();
        StartCoroutine(DoActions());
    }

    public void Stop()
    {
        if (m_isRunning)
        {
            m_isRunning = false;
            StopAllCoroutines();
            m_player.StopPlayerAllCoroutines();
            m_player.DisableMove();
            m_player.m_canPlayRandomIdleClip = true;

            if (m_paras.m_lastAction != null)
            {
                m_paras.m_lastAction.m_relativeDragItem.SetOutLineBoxVisiable(false);
            }

            if (m_paras.m_currentAction != null)
            {
                m_paras.m_currentAction.m_relativeDragItem.SetOutLineBoxVisiable(false);
            }
        }
    }

    public void SetMapController(BattleMapController mapController)
    {
        m_mapController = mapController;
    }

    public void SetPetController(PlayerController petController)
    {
        m_player = petController;
        Vector3 petDirection = new Vector3(0, m_mapController.m_petDirection, 0);
        Vector3 petPos = m_mapController.GetPetOriginPosition();
        m_player.SetOriginTransform(petPos, petDirection);
        ResetPetPos();
    }

    public void SetLevelID(int level)
    {
        m_storyLevel = level;
    }

    public ActionParameters SetActionParameters()
    {
        ActionParameters param = new ActionParameters()
        {
            m_curTile = m_mapController.m_startTile,
            m_petObject = this.m_player.transform,
            m_levelTileDatas = m_mapController.GetTilesData(),
            m_petController = this.m_player,
            m_toolDatas = this.m_curGetToolDatas,
            m_curGetStarDatas = this.m_curGetStarDatas,
            m_specialTileLists = this.m_specialTiles,
            m_successConditions = m_mapController.SuccessConditions,
            m_rowCount = this.m_mapController.Row,
            m_columnCount = this.m_mapController.Column,
        };

        return param;
    }
}
