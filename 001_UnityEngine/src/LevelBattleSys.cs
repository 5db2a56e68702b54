/*
 * Runs the level battle mode. Entering the system additively loads the battle scene. When that
 * scene finishes loading, the system finds the LevelBattleController and builds a
 * LevelBattleStateSys, which Update ticks each frame. Two events start a normal or a difficulty
 * run by initializing the controller from the player's stored milestone. SaveLevelBattleGameRecord
 * sends a finished run to the server and updates the local milestone right away. The server's
 * reply then grants items and overwrites the milestone with the server's last level and score. The
 * start handlers use m_levelBattleCtrl, so they depend on the scene having loaded first.
 */
using csproto;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// 闯关游戏系统
/// </summary>
public class LevelBattleSys : GameSystem
{

    /// <summary>
    /// The same name is used to load the scene and to recognise it in OnUILoaded; if the two
    /// differ, the state machine is never built.
    /// </summary>
    protected string m_uiBattleLevelPath ="BattleLevel"; 

    protected  const string m_uiBackground = "Background";

    private LevelBattleController m_levelBattleCtrl;
    private LevelBattleStateSys m_levelBattleStateSys;


    /// <summary>
    /// Maps the two start events and the protocol ID of the level-record response to their
    /// handlers; every handler returns false.
    /// </summary>
    protected override SysEventData[] GetEventMap()
    {
        SysEventData[] tempEventsMap =
        {
            new SysEventData((int)E_GameEvent.EvtEnterLevelBattle,new GameEventHandle(OnEvent_EnterLevelBattle)),
            new SysEventData((int)E_GameEvent.EvtEnterDifficultyLevelBattle,new GameEventHandle(OnEvent_EnterDifficultyLevelBattle)),
            new SysEventData(CSProtoExtension.GetProtocolID(typeof(CSResUpdateLevelRecord)), new GameEventHandle(OnRespUpdateLevelRecord)),
        };

        return tempEventsMap;
    }

    /// <summary>
    /// 加载场景
    /// </summary>
    protected virtual  void LoadScene()
    {
        SceneManager.LoadSceneAsync(m_uiBattleLevelPath, LoadSceneMode.Additive);
        // The load completes on a later frame, so registering after starting it still catches this
        // load; the callback then sees every scene load until UnLoadScene removes it.
        SceneManager.sceneLoaded += OnUILoaded;
    }

    /// <summary>
    /// 卸载场景
    /// </summary>
    void UnLoadScene()
    {
        // Only the callback is removed here; the next state's scene load unloads the scene.
        SceneManager.sceneLoaded -= OnUILoaded;
        // With the state system gone, Update stops ticking it; the controller reference is kept.
        m_levelBattleStateSys = null;
    }

    /// <summary>
    /// 加载完场景之后创建状态机
    /// </summary>
    protected virtual void OnUILoaded(Scene scene, LoadSceneMode sceneMode)
    {
        // Other additively loaded scenes also reach this callback, so only the battle scene is
        // handled.
        if (scene.name == m_uiBattleLevelPath)
        {
            m_levelBattleCtrl = GameObject.FindObjectOfType<LevelBattleController>();

            // If the loaded scene has no controller, no state system is built and Update does
            // nothing.
            if (m_levelBattleCtrl != null)
            {
                m_levelBattleStateSys = new LevelBattleStateSys();
                m_levelBattleStateSys.MakeStates(m_levelBattleCtrl);
            }
        }
    }

    private void Update()
    {
        if (m_levelBattleStateSys != null)
            m_levelBattleStateSys.Update();
    }

    /// <summary>
    /// 进入简单的闯关模式
    /// </summary>
    private bool OnEvent_EnterLevelBattle(IEvent evt)
    {
        var minestone = Singleton<GamePlayer>.Instance.PlayerObj.BattleObj.LevelBattleMilestone;

        int baseLevel = minestone.BaseLevel;
        // The base is stepped back by one when the level table has no key baseLevel + 1; for
        // example, BaseLevel 10 with no key 11 starts the run from 9.
        if (!DICT_LEVELS.Para.ContainsKey(baseLevel + 1))
        {
            baseLevel--;
        }

        BattleBaseInfo baseInfo = new BattleBaseInfo();
        baseInfo.SetBaseData(baseLevel, minestone.BaseScore);
        // Every run starts with one life.
        baseInfo.m_baseLife = 1;
        m_levelBattleCtrl.BattleInit(baseInfo);

        m_levelBattleCtrl.m_gameType = GameType.GAME_NORMAL;
        // The controller is initialized and its game type set before the ready prompt and the
        // battle bottom bar are opened.
        GameSystem.EventMgr.TriggerEvent(new GameEvent((int)E_GameEvent.UI_ReadyGo));
        GameSystem.EventMgr.TriggerEvent(new GameEvent((int)E_GameEvent.Open_BattleBottom));
        return false;
    }

    /// <summary>
    /// 进入困难的闯关模式
    /// </summary>
    private bool OnEvent_EnterDifficultyLevelBattle(IEvent evt)
    {
        var diffculMinestone = Singleton<GamePlayer>.Instance.PlayerObj.BattleObj.DifficultyMilestone;
        var minestone = Singleton<GamePlayer>.Instance.PlayerObj.BattleObj.LevelBattleMilestone;

        int baseLevel = diffculMinestone.BaseLevel;
        // This is the same step-back rule, checked against the difficulty table.
        if (!DICT_LEVELS_DIFFICULTY.Para.ContainsKey(baseLevel + 1))
        {
            baseLevel--;
        }
        // The difficulty base is capped at one below the normal base level; for example, a
        // difficulty base of 8 with a normal base of 5 gives 4.
        baseLevel = Mathf.Min(baseLevel, minestone.BaseLevel-1);


        BattleBaseInfo baseInfo = new BattleBaseInfo();
        // The score comes from the difficulty milestone even when the level was capped by the
        // normal one.
        baseInfo.SetBaseData(baseLevel, diffculMinestone.BaseScore);
        baseInfo.m_baseLife = 1;
        m_levelBattleCtrl.BattleInit(baseInfo);

        m_levelBattleCtrl.m_gameType = GameType.GAME_DIFFICULTY;
        GameSystem.EventMgr.TriggerEvent(new GameEvent((int)E_GameEvent.UI_ReadyGo));
        GameSystem.EventMgr.TriggerEvent(new GameEvent((int)E_GameEvent.Open_BattleBottom));
        return false;
    }

    private bool OnRespUpdateLevelRecord(IEvent evt)
    {
        // Param1 carries the whole response; only Result 1 is acted on, and any other result
        // leaves player data unchanged.
        CSMsgResBody res = ((CSMsgResponse)evt.GetParam1()).Body;
        if (res.UpdateLevelRecord.Result == 1)
        {
            var player = Singleton<GamePlayer>.Instance.PlayerObj;
            foreach (var r in res.UpdateLevelRecord.GameItems)
            {
                // Each returned item updates the player's inventory by ID and count.
                player.UpdateItem((int)r.ID, (int)r.Count, 0);
            }

            var lastLevel = res.UpdateLevelRecord.LastLevel;
            // The milestone is overwritten only when the response includes a last level, and only
            // for the normal or difficulty game type.
            if (lastLevel != null)
            {
                if (res.UpdateLevelRecord.gameType == CSGameType.GAME_NORMAL)
                {
                    Debugger.LogWarning("[orin] 更新普通闯关模式数据");
                    player.BattleObj.UpdateLevelBattleMinestone((int)lastLevel.baseLevel, (int)lastLevel.baseScore);
                }
                else if (res.UpdateLevelRecord.gameType == CSGameType.GAME_DIFFICULTY)
                {
                    Debugger.LogWarning("[orin] 更新困难闯关模式数据");
                    player.BattleObj.UpdateDifficultyBattleMinestone((int)lastLevel.baseLevel, (int)lastLevel.baseScore);
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 保存闯关游戏记录
    /// </summary>
    /// <param name="gameRecord"></param>
    /// <param name="isLoseGame">是否为失败关卡</param>
    public void SaveLevelBattleGameRecord(GameRecord gameRecord, bool isLoseGame)
    {
        // Nothing is sent or updated when the record reports that it cannot be uploaded.
        if (gameRecord.CanUploadGameRecord())
        {
                CSMsgReqBody reqBody = new CSMsgReqBody();
            int msgID = reqBody.Construct(typeof(CSReqUpdateLevelRecord));
            reqBody.UpdateLevelRecord.gameRecord = new CSGameRecord();
            reqBody.UpdateLevelRecord.gameType = gameRecord.m_gameType ;
            gameRecord.FillCSInfo(reqBody.UpdateLevelRecord.gameRecord);
            // A loss is sent as 1 and a win as 0.
            reqBody.UpdateLevelRecord.isLose = (uint)(isLoseGame?1:0); 
            // The run's coin total is attached as a single reward item with a fixed ID.
            CSGameItem gameItem = new CSGameItem();
            gameItem.ID = 1000001;
            gameItem.Count = (uint)gameRecord.TotalCoins;
            reqBody.UpdateLevelRecord.Rewards.Add(gameItem);
            GameSystem.NetSys.SendMsg(reqBody, msgID);
            // The local milestone is updated at once, before any reply arrives. A loss stores the
            // previous level with score 0 (losing level 7 stores 6 and 0); a win stores the level
            // and the total score.
            int level = gameRecord.CurLevelRecord.LevelID;
            level = isLoseGame ? level - 1 : level;
            int score = isLoseGame ? 0 : gameRecord.TotalScore;
            if (gameRecord.m_gameType == GameType.GAME_NORMAL)
            {
                Singleton<GamePlayer>.Instance.PlayerObj.BattleObj.UpdateLevelBattleMinestone(level, score);
            }
            else if (gameRecord.m_gameType == GameType.GAME_DIFFICULTY)
            {
                Singleton<GamePlayer>.Instance.PlayerObj.BattleObj.UpdateDifficultyBattleMinestone(level, score);
            }
            // The received-coins report is skipped when the run earned no coins.
            if (gameRecord.TotalCoins > 0)
            {
                UnitySingleton<GameDataManager>.Instance.GameItemReceived("1000001", gameRecord.TotalCoins, "通关金币");
            }
        }
    }

    #region override

    public override void SysInitial()
    {
        base.SysInitial();
       
        SysNeedReady = false;
    }

    public override void SysFinalize()
    {
        base.SysFinalize();
    }

    public override IEnumerator SysReadyCo()
    {
        yield return null;
    }

    public override bool SysEnter()
    {
        // The scene load starts before the base enter runs; the controller only exists once
        // OnUILoaded has run.
        LoadScene();
        return base.SysEnter();
    }
    
    public override IEnumerator SysEnterCo()
    {
        yield break;
    }
    
    public override void SysLeave()
    {
        // The load callback is removed and the state system dropped before the base leave.
        UnLoadScene();
        base.SysLeave();
    }

    public override void SysLastLeave()
    {
        base.SysLastLeave();
    }

    public override void SysUpdate()
    {
        base.SysUpdate();
    }



    public override void OnStateChangeFinish()
    {
        base.OnStateChangeFinish();
    }
    #endregion
}
