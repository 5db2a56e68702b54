/*
 * Runs a test battle for a player-made map in the level editor and records the result on the saved
 * map. OnEnterEditorBattleSys stores the BattleMapController, keeps a copy of its MapData in
 * m_levelCustomUploadData, resolves the battle scene from the map's SceneID and switches to the
 * EditorBattle state. SysEnter then creates a BattleSceneLoader, which loads that scene plus the
 * success UI and reports back through OnEditorBattleWin and OnEditorBattleFail. A three-star win
 * writes the played answer and a step-count condition into the copy. The leave and upload handlers
 * put the copy back on the controller before saving.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic; 
using TelmeDex;

public class LevelCustomEditorBattleSys : GameSystem
{
    /// <summary>
    /// Name of the success UI scene. It is loaded alongside the battle scene in SysEnter and
    /// matched in OnSceneLoaded to find UILevelCustomBattleSuccess.
    /// </summary>
    const string m_editorSuccessPath = "LevelCustom - BattleSuccess";   
    /// <summary>
    /// Replaced by the SCENE entry for the map's SceneID in OnEnterEditorBattleSys. The default
    /// stays only if that lookup fails, and in that case no state switch happens either.
    /// </summary>
    string m_sceBattlePath = "Battle1-1";
    BattleSceneLoader m_battleSceneLoader;
    BattleMapController m_mapController;
    UIBattle m_uiBattle;
    BattleController m_battleController;
    UILevelCustomBattleSuccess m_editorSuccess;

    /// <summary>
    /// Holds the working copy of the map data made on entry. Win results are written into it, and
    /// SaveBeforeLeave and SaveMapAndUpload put it back on the controller before saving.
    /// </summary>
    LevelCustomUploadData m_levelCustomUploadData;

    protected override SysEventData[] GetEventMap()
    {
        return new SysEventData[] 
        {
            new SysEventData((int)SystemEventIDType.EnterEditorFromBattle,  OnLevelEditorFromBattle),
            new SysEventData((int)SystemEventIDType.EnterEditorBattleSys,   OnEnterEditorBattleSys),
            new SysEventData((int)SystemEventIDType.ToEditorFromBattle,     OnEnterEditorFromBattle),
            new SysEventData((int)SystemEventIDType.UploadMapData,          SaveMapAndUpload),
            new SysEventData((int)SystemEventIDType.SaveStory,              SaveStoryMap),
        };
    }

    /// <summary>
    /// The loader calls this for each scene it loads. The three checks are independent, so each
    /// scene fills only the reference it carries: the battle scene gives the BattleController, the
    /// success scene gives the success UI, and the scene named Battle gives the UIBattle that
    /// SaveMapAnswer reads later.
    /// </summary>
    void OnSceneLoaded(Scene scene, LoadSceneMode sceneMode)
    {
        if (string.Equals(scene.name, m_sceBattlePath))
        {
            m_battleSceneLoader.SetBattleControllerCamera("FarCamera");
            m_battleController = m_battleSceneLoader.BattleController;
        }
        if (string.Equals(scene.name, m_editorSuccessPath))
        {
            m_editorSuccess = FindObjectOfType<UILevelCustomBattleSuccess>();
            if (m_editorSuccess != null)
            {
                m_editorSuccess.Init(m_mapController);
            }
        }
        if (string.Equals(scene.name, "Battle"))
        {
            m_uiBattle = m_battleSceneLoader.UIBattle; 
            if (m_uiBattle != null)
            {
                FindObjectOfType<UIInitilize>().ShowUI(); 
                FindObjectOfType<TileClickShowMessage>().enabled = true;
            }
        }
    }

    /// <summary>
    /// Drops the controller reference and removes the loader component added in SysEnter, so the
    /// next SysEnter starts with a new loader. The upload data copy is kept.
    /// </summary>
    void UnLoadScene()
    {
        m_mapController = null;
        Destroy(m_battleSceneLoader);
    }

    #region Eidtor

    /// <summary>
    /// A failed test run takes away upload rights. The saved map record is reset to zero stars and
    /// marked not uploadable, then the save file is written. Nothing happens if no saved map
    /// matches the copy's FileName.
    /// </summary>
    void OnEditorBattleFail(string failReason)
    {
        Debugger.LogWarning("[dev] 编辑器认证地图失败 {0}", failReason);
        ObjMap mapObjMap = Singleton<GameSaver>.Instance.Recoder.MapsManager.FindMyCustomMapWithFileName(m_levelCustomUploadData.m_mapData.FileName);     
            if (mapObjMap != null)
            {
                mapObjMap.Stars = 0;
                mapObjMap.SetMapCanUpload(false);
                Singleton<GameSaver>.Instance.Recoder.MapsManager.UpdateMapsDesignedBySelf(mapObjMap);
                Singleton<GameSaver>.Instance.SaveToFile();
            }  
    }

    void OnEditorBattleWin(LevelSuccessInfo levelSuccessInfo)
    {
        Debugger.LogWarning("[dev]  编辑器通关");
        // Only a perfect run records a solution. SaveMapAnswer goes first so that the run list
        // reaches the controller through SetAnswers before the later steps read
        // m_mapController.m_answers.
        if (levelSuccessInfo.Stars == 3)
        {
            SaveMapAnswer();
            SaveMapSuccessCondition();
            m_levelCustomUploadData.m_mapData.SetAnswers(m_mapController.m_answers);
            m_levelCustomUploadData.m_mapData.SetScore(m_mapController.MapData.Scoring);
            m_levelCustomUploadData.m_mapData.SetSuccessCondition(m_mapController.MapData.SuccessCondition);
        }
        // Runs for any star count, unlike the three answer steps above.
        m_mapController.CalculateCustomMapInfo(m_levelCustomUploadData.m_mapData);

        ObjMap mapObjMap = Singleton<GameSaver>.Instance.Recoder.MapsManager.FindMyCustomMapWithFileName(m_levelCustomUploadData.m_mapData.FileName);
        if (mapObjMap != null)
        {
            mapObjMap.Stars = levelSuccessInfo.Stars;
            // A map becomes uploadable only with three stars. A two-star clear saves Stars 2 and
            // leaves upload off.
            mapObjMap.SetMapCanUpload(levelSuccessInfo.Stars == 3);
            Singleton<GameSaver>.Instance.Recoder.MapsManager.UpdateMapsDesignedBySelf(mapObjMap);
            Singleton<GameSaver>.Instance.SaveToFile(); 
        }
        if (m_editorSuccess != null)
        {
            m_editorSuccess.SetSuccessInfo(levelSuccessInfo);
        }
    }

    /// <summary>
    /// Replaces the condition with ID 5500001. Find returns only the first match, which is removed,
    /// and a new one is then added. Its count comes from GetAnswerActionsCount over the recorded
    /// answers, and its objects come from the answer-step condition type.
    /// </summary>
    void SaveMapSuccessCondition()
    {
        SuccessCondition successCondition = m_mapController.SuccessConditions.Find(x => x.ConditionID == 5500001); 
        if (successCondition != null)
        {
            m_mapController.SuccessConditions.Remove(successCondition);

        }
        successCondition = new SuccessCondition();
        successCondition.ConditionID = 5500001;
        successCondition.ConditionCount = m_mapController.MapData.GetAnswerActionsCount(m_mapController.m_answers);
        successCondition.SetConditionObjects(MapEditorTools.GetConditionID(m_mapController, SuccessConditionType.AnswerToCountSteps));    

        m_mapController.SuccessConditions.Add(successCondition); 
    }

    /// <summary>
    /// Builds the answer from the run list in the order GetChildList returns its children. Each
    /// UICountableDragItem appends its own actions, and other children are skipped. The new list
    /// replaces the controller's answers.
    /// </summary>
    void SaveMapAnswer()
    {
        List<AnswerAction> answerActions = new List<AnswerAction>();
        UICountableDragItem uiCountableDragItem;
        foreach (Transform child in m_uiBattle.m_runList.m_runListTable.GetChildList())
        {
            uiCountableDragItem = child.GetComponent<UICountableDragItem>(); 
            if (uiCountableDragItem != null)
            {
                uiCountableDragItem.GetAnswerAction(answerActions); 
            }
        }
        m_mapController.SetAnswers(answerActions); 
    }
    #endregion Editor

    /// <summary>
    /// Puts the working copy back on the controller before saving, so the file gets the copy that
    /// OnEditorBattleWin updated.
    /// </summary>
    void SaveBeforeLeave()
    {
        m_mapController.MapData = m_levelCustomUploadData.m_mapData;
        m_mapController.SaveMapDataFile(true); 
    }

    /// <summary>
    /// The event parameter must be the BattleMapController of the map under test. The copy is taken
    /// before any battle runs. If the SceneID is not in the scenes table, the controller and copy
    /// are still stored but no state switch happens.
    /// </summary>
    bool OnEnterEditorBattleSys(IEvent evt)
    {
        m_mapController = (BattleMapController)evt.GetParam1(); 

        m_levelCustomUploadData = new LevelCustomUploadData();
        m_levelCustomUploadData.m_mapData = DataTools.CopyData(m_mapController.MapData);

        SCENES_DATA SCE_DATA;
        if (DICT_SCENES.Para.TryGetValue(m_mapController.SceneID, out SCE_DATA))
        {
            m_sceBattlePath = SCE_DATA.SCENE;
            GameRoot.SwitchToState(EGameStateType.EditorBattle);
        }

        return false;
    }
 
    bool OnLevelEditorFromBattle(IEvent evt)
    {
        // Saves first, then asks for the player's own custom level list to refresh and the level
        // editor to reinitialise.
        SaveBeforeLeave();
        EventMgr.TriggerEvent(new GameEvent((int)SystemEventIDType.EditorMyCustomLVLUpdate, UILevelCustomRankType.MyCustomLevels));
        EventMgr.TriggerEvent(new GameEvent((int)SystemEventIDType.LevelEditorInitilize)); 
        return false;
    }

    /// <summary>
    /// Saves first, then reopens the level editor with the same controller.
    /// </summary>
    bool OnEnterEditorFromBattle(IEvent evt)
    {
        SaveBeforeLeave();
        EventMgr.TriggerEvent(new GameEvent((int)SystemEventIDType.EnterLevelEditorWithMap, m_mapController)); 
        return false;
    }

    /// <summary>
    /// Upload is requested only after the map file saves. A failed save sends a warning message and
    /// an upload UI refresh instead.
    /// </summary>
    bool SaveMapAndUpload(IEvent evt)
    {
        m_mapController.MapData = m_levelCustomUploadData.m_mapData; 
        if (m_mapController.SaveMapDataFile(true))
        {
            m_mapController.OnReqUploadCustomMapToServer();
        }
        else
        {
            string warinningStr = "地图文件保存失败";
            EventMgr.TriggerEvent(new GameEvent((int)SystemEventIDType.UploadMapFile, warinningStr));
            EventMgr.TriggerEvent(new GameEvent((int)SystemEventIDType.RefreshMapUploadUI));  
        }
        return false;
    }

    /// <summary>
    /// Saves an official story level from the editor battle. Unlike the other save paths, it works
    /// on the controller's own MapData rather than the copy: the action set from the event replaces
    /// MapData.Actions, the run list is recorded as the answer, and special tiles are reset. Only
    /// maps with designer type Story are saved. The outcome message goes out through the
    /// SaveStoryFail event either way, and a successful save also asks for chapter data to refresh.
    /// </summary>
    bool SaveStoryMap(IEvent evt)
    {
        List<ActionCount> curUsedActions = (List<ActionCount>)evt.GetParam1();
        m_mapController.MapData.Actions = curUsedActions;
        SaveMapAnswer();
      
        // Uses the BattleController cached when the battle scene loaded, so that scene must
        // already be loaded.
        foreach (SpecialTileBehavior item in m_battleController.SpecialTiles)
        {
            item.ResetTile(); 
        }
        Debugger.Log(m_mapController.MapData.ToString()); 
        if (m_mapController.MapData.MapDesignerType != MapDesignerType.Story)
        {
            EventMgr.TriggerEvent(new GameEvent((int)SystemEventIDType.SaveStoryFail, "保存失败"));
            return true; 
        }
        if (m_mapController.SaveStoryLevel())
        {
            EventMgr.TriggerEvent(new GameEvent((int)SystemEventIDType.SaveStoryFail, "保存成功"));
            EventMgr.TriggerEvent(new GameEvent((int)SystemEventIDType.RefreshChapterData)); 
        }
        else
        {
            EventMgr.TriggerEvent(new GameEvent((int)SystemEventIDType.SaveStoryFail, "保存失败"));
        }
        return true; 
    }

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
     /// Uses the m_mapController and m_sceBattlePath stored by OnEnterEditorBattleSys, so that
     /// event must come first. The win and fail delegates are set before LoadScene is called.
     /// </summary>
     public override bool SysEnter()
     {
         m_battleSceneLoader = gameObject.AddComponent<BattleSceneLoader>();
         m_battleSceneLoader.SetBattleWinDelegate(OnEditorBattleWin);
         m_battleSceneLoader.SetBattleFailDelegate(OnEditorBattleFail);
         m_battleSceneLoader.Init(m_mapController, OnSceneLoaded); 
         m_battleSceneLoader.LoadScene(m_sceBattlePath, m_editorSuccessPath, new string[0]);
         Debugger.LogDebug("[dev] Enter LevelCustomEditorBattleSys Sys");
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
     /// The base leave runs first, then the loader component is destroyed.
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
