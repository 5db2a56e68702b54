/*
 * Plays a story level and keeps local and server progress in step. An EnterLevel event with a
 * level ID looks up the level table, marks the level entered in the current chapter, loads its map
 * bytes into a new BattleMapController, tells the server and switches to the StoryBattle state.
 * SysEnter then loads the battle and success scenes through a BattleSceneLoader. A win updates the
 * saved level and sends a pass request, and OnRespUpdateMainLevelInfoHandler handles the reply by
 * granting rewards and certificates. A failure or a look at the answer only increments counters on
 * the saved level.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic; 
using TelmeDex;

public class StoryBattleSys : GameSystem 
{
    /// <summary>
    /// Name of the success UI scene loaded with the battle scene. OnSceneLoaded uses it to find
    /// UISuccess.
    /// </summary>
    const string m_uiSuccessPath = "BattleSuccess";

    string m_sceBattlePath = "Battle1-1";
    BattleSceneLoader m_battleSceneLoader;
    BattleMapController m_mapController;         //进入关卡的Map数据
    /// <summary>
    /// Null outside a level, which makes OnStoryBattleFail and OnWatchAnswer do nothing.
    /// </summary>
    LEVELS_DATA m_levelData;             //改变量数据表，关卡数据实体类   

    UIDialogue m_uiDialogue;
    UISuccess m_uiSuccess;   

    protected override SysEventData[] GetEventMap()
    {
        return new SysEventData[]
        {
            new SysEventData((int)SystemEventIDType.EnterLevel,OnEnterStoryBattleSys),
            new SysEventData((int)csproto.CSProtoExtension.GetProtocolID(typeof(csproto.CSResPassStoryLevel)),OnRespUpdateMainLevelInfoHandler),
            new SysEventData((int)SystemEventIDType.WatchRightAnswer, OnWatchAnswer),
        };
    }

     /// <summary>
     /// Each loaded scene is matched separately. The scene named Battle triggers the teacher lookup
     /// and loads the level's dialogues, the success scene gives UISuccess, and the battle scene
     /// gets the level's camera and the level ID on its BattleController.
     /// </summary>
     void OnSceneLoaded(Scene scene, LoadSceneMode sceneMode)
    {
        if (scene.name == "Battle")
        {
            InitTeacher();
            m_uiDialogue = FindObjectOfType<UIDialogue>();
            m_uiDialogue.LoadDialogues(m_levelData.ID);
        }
        
        if (scene.name == m_uiSuccessPath)
        {
            m_uiSuccess = FindObjectOfType<UISuccess>();
        }
        if (scene.name == m_sceBattlePath)
        {
            m_battleSceneLoader.SetBattleControllerCamera(m_levelData.CAMERA);
            BattleController battleController = m_battleSceneLoader.BattleController;
            battleController.SetLevelID(m_levelData.ID);
        } 
    }

    /// <summary>
    /// Sends HideCoverUI, clears the level and controller, and removes the loader component added
    /// in SysEnter so the next level starts with a new one.
    /// </summary>
    void UnLoadScene()
    {
        EventMgr.TriggerEvent(new GameEvent((int)SystemEventIDType.HideCoverUI)); 
        m_levelData = null;
        m_mapController = null;
        Destroy(m_battleSceneLoader); 
    }

    #region stroySucess
    /// <summary>
    /// Builds a pass request from the chapter ID and a CSGameLevelInfo filled from the local level
    /// record. The record must therefore already hold the new stars and flags when this is called.
    /// </summary>
    void SendPassStoryLevel(ObjChapter curChapter, ObjLevel curLevel)
    {
        csproto.CSMsgReqBody body = new csproto.CSMsgReqBody();
        int msgid = csproto.CSProtoExtension.Construct(body, typeof(csproto.CSReqPassStoryLevel));
        body.PassStoryLevel.chapterID = (uint)curChapter.ID;
        csproto.CSGameLevelInfo gameLevelInfo = new csproto.CSGameLevelInfo();
        curLevel.FillObject(gameLevelInfo);
        body.PassStoryLevel.levelInfo = gameLevelInfo;
        NetSys.SendMsg(body, msgid);
    }

    /// <summary> OnStroyLevelComplete
    /// 完成关卡后执行的动作
    /// </summary>
    void OnStoryBattleWin(LevelSuccessInfo levelSuccessInfo)
    {
        // Only levels found in the level table are recorded. The saved record is updated when the
        // new stars are at least the old ones. With 2 saved and 3 earned, it updates and sends;
        // with 3 saved and 2 earned, nothing changes and nothing is sent; an equal score sends the
        // pass again.
        int star = levelSuccessInfo.Stars;
        int levelID = levelSuccessInfo.LevelID; 
        if (DICT_LEVELS.Para.ContainsKey(levelID))  //剧情关卡完成时上传数据
        {
            // The chapter comes from the saved CurChapter, not from the level data, so CurChapter
            // must be the chapter this level belongs to.
            ObjChapter objChapter = Singleton<GameSaver>.Instance.Recoder.FindChapter(Singleton<GameSaver>.Instance.Recoder.CurChapter);            
            ObjLevel objLevel = objChapter.FindLevel(levelID);
            if (objLevel.Stars <= star)
            {
                objLevel.Stars = star;
                objLevel.Completed = true;
                objLevel.Unlocked = true;
                objLevel.Entered = true; 

                UnitySingleton<GameDataManager>.Instance.MissionCompleted(levelID.ToString());
                SendPassStoryLevel(objChapter, objLevel); 
            }
        }
    }

    /// <summary>
    /// Counts one failure, with its reason, on the saved level. Nothing happens after UnLoadScene
    /// has cleared m_levelData, or when the current chapter has no such level.
    /// </summary>
    void OnStoryBattleFail(string failReason)
    {
        if (m_levelData != null)
        {
            int curChapter = Singleton<GameSaver>.Instance.Recoder.CurChapter;
            ObjLevel objLevel = Singleton<GameSaver>.Instance.Recoder.FindLevelInChapter(curChapter, m_levelData.ID); 
            if (objLevel != null)
            {
                objLevel.UpdateFailCounter(1, failReason); 
            }
        }
    }

    /// <summary>
    /// Raises FoundTeacher only when the level lists at least one teacher ID. The IDs are copied
    /// into a new list before sending.
    /// </summary>
    void InitTeacher()
    {
        List<int> teacherID = new List<int>();
        teacherID.AddRange(m_levelData.TEACHER); 
        if (teacherID != null && teacherID.Count > 0)
        {
            GameSystem.EventMgr.TriggerEvent(new GameEvent((int)SystemEventIDType.FoundTeacher, teacherID));
        }
    }
  

    /// <summary>
    /// Tells the server which level the player entered. Both IDs are cast to uint.
    /// </summary>
    void SendReqEnterMainLevel(int chapterID, int levelID)
    {
        csproto.CSMsgReqBody body = new csproto.CSMsgReqBody();
        int msgid = csproto.CSProtoExtension.Construct(body, typeof(csproto.CSReqEnterMainLevel));
        body.EnterMainLevel.chapterID = (uint)chapterID;
        body.EnterMainLevel.levelId = (uint)levelID;
        NetSys.SendMsg(body, msgid); 
    }

    /// <summary>
    /// The event parameter is a level ID. An unknown ID only logs an error and stays in the current
    /// state. For a known ID, the map is loaded from the level's BYTES with m_isInEditor off, and
    /// SysEnter later uses this controller and scene name.
    /// </summary>
    bool OnEnterStoryBattleSys(IEvent evt)
    {
        int levelID = (int)evt.GetParam1(); 
        m_levelData = null;

        if (DICT_LEVELS.Para.TryGetValue(levelID, out m_levelData))
        { 
            int curChapterID = Singleton<GameSaver>.Instance.Recoder.CurChapter; 
            ObjChapter objChapter = Singleton<GameSaver>.Instance.Recoder.FindChapter(curChapterID);
            // If the current chapter is missing, the level is not marked entered, but the battle
            // still starts and the enter request still goes out with that chapter ID.
            if (objChapter != null)
            {
                ObjLevel objLevel = objChapter.FindLevel(m_levelData.ID); 
                objLevel.EnterLevel(); 
            }
            
            m_sceBattlePath = m_levelData.SCENE;
            m_mapController = new BattleMapController();
            m_mapController.LoadLevelMapDataFile(m_levelData.BYTES);
            m_mapController.m_isInEditor = false;
            SendReqEnterMainLevel(curChapterID, levelID);   //通知服务器 
            GameRoot.SwitchToState(EGameStateType.StoryBattle);
        }
        else
        {
            Debugger.LogError("[dev] levelID {0} 不存在", levelID); 
        }
        return false;
    }

    /// <summary> OnRespUploadMapDataHandler
    /// 收到服务器的回应并判断是否上传成功
    /// </summary>
    /// <param name="evt"></param> 
    bool OnRespUpdateMainLevelInfoHandler(IEvent evt)
    {
        // Handles the server reply to SendPassStoryLevel and is registered under that response's
        // protocol ID. Nothing is applied unless the result is SUCC.
        Debugger.LogDebug("[dev] OnRespUploadMapDataHandler  netEvent = {0}", evt.GetKey());
        csproto.CSMsgResBody body = ((CSMsgResponse)evt.GetParam1()).Body;
        csproto.CSResPassStoryLevel msgRes = body.PassStoryLevel;
        Debugger.LogWarning("[dev] 更新主线关卡状态结果 result = {0}", msgRes.result);

        if (msgRes.result == csproto.Result.SUCC)
        {
            // A nonzero chapterShowCertificate is passed on so a certificate can be shown.
            if (msgRes.chapterShowCertificate != 0)
            {
                Debugger.LogWarning("[dev] 证书显示 chapterShowCertificate = {0}", msgRes.chapterShowCertificate);              
                EventMgr.TriggerEvent(new GameEvent((int)SystemEventIDType.GetCertificate, msgRes.chapterShowCertificate));               
            }
            // Each reward adds its count to the bag under its ID. All IDs, repeats included, go
            // out in a single LevelGetReward event after the loop.
            if (msgRes.levelRewards.Count > 0)
            {
                List<uint> itemIDList = new List<uint>(); 
                for (int i = 0; i < msgRes.levelRewards.Count; i++)
	            {
                    uint itemID = msgRes.levelRewards[i].id; 
		            int itemCount = (int)msgRes.levelRewards[i].count;
                    itemIDList.Add(itemID); 
                    Singleton<GameSaver>.Instance.Recoder.Bag.UpdateItem((int)itemID, itemCount);
	            }
                EventMgr.TriggerEvent(new GameEvent((int)SystemEventIDType.LevelGetReward, itemIDList)); 
            }

            // 本地获得证书
            if (msgRes.certificate != null)
            {
                Singleton<GameSaver>.Instance.Recoder.Bag.UpdateItem((int)msgRes.certificate.id, 1);
            }

            // Chapter info is updated last, after the items are already in the bag.
            Singleton<GamePlayer>.Instance.UpdateChapterInfo(msgRes.updateChapters);
        }
        return false;
    }

    /// <summary>
    /// Counts one look at the right answer on the saved level. It is skipped when no level is
    /// loaded.
    /// </summary>
    bool OnWatchAnswer(IEvent evt)
    {
        if (m_levelData != null)
        {
            int curChapter = Singleton<GameSaver>.Instance.Recoder.CurChapter;
            ObjLevel objLevel = Singleton<GameSaver>.Instance.Recoder.FindLevelInChapter(curChapter, m_levelData.ID);
            if (objLevel != null)
            {
                objLevel.UpdateCheckAnswerCounter(1);
            }
        }

        return false; 
    }
    #endregion

    #region GameSystem
    public override void SysInitial()
    {
        base.SysInitial();
        SysNeedReady = false;
    }

    public override void SysFinalize()
    {
        base.SysFinalize();
    }

    /// <summary> SysReadyCo
    /// 资源预加载协程
    /// </summary>
     public override IEnumerator SysReadyCo()
    {
        yield return null; 
    }

     /// <summary>
     /// Uses the controller and scene name set by OnEnterStoryBattleSys. Here the win and fail
     /// delegates are set after LoadScene is called.
     /// </summary>
     public override bool SysEnter()
     {
         m_battleSceneLoader = gameObject.AddComponent<BattleSceneLoader>();
         m_battleSceneLoader.Init(m_mapController, OnSceneLoaded);
         m_battleSceneLoader.LoadScene(m_sceBattlePath, m_uiSuccessPath, new string[0]);
         m_battleSceneLoader.SetBattleWinDelegate(OnStoryBattleWin);
         m_battleSceneLoader.SetBattleFailDelegate(OnStoryBattleFail); 
         Debugger.LogDebug("[dev] Enter Story Battle Sys");
         return base.SysEnter();
     }

     /// <summary> SysEnterCo
     /// SysEnter 中执行的协程，所有 sys 加载完成才会执行
     /// </summary>
     public override IEnumerator SysEnterCo()
     {
         yield break;
     }

     /// <summary>
     /// The base leave runs first, then scene cleanup, which also clears m_levelData.
     /// </summary>
     public override void SysLeave()
     {
         base.SysLeave();
         UnLoadScene(); 
     }

     /// <summary> SysLeave
     /// 最后一个leave的sys都会执行这个方法
     /// </summary>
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
