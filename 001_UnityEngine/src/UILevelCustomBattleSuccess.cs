/*
 * Success screen for a custom-map battle: it reveals stars and condition results, shows map
 * complexity, and offers upload, restart and close buttons. Call Init with the map controller
 * first. SetSuccessInfo then stores the stars and asks the controller for a complexity
 * calculation, and the panel only becomes visible when the complexity response arrives. On show, a
 * coroutine fills the stars, then adds condition rows one by one, then reveals the buttons; upload
 * is offered only for exactly three stars. Upload results switch the button set, and restart or
 * close destroy the generated condition rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UILevelCustomBattleSuccess : UIBase
{ 
    /// <summary>
    /// Connects the upload-flow events and the complexity protocol reply to their handlers. Every
    /// handler here returns false.
    /// </summary>
    protected override SysEventData[] GetUIEventMap()
    {
        return new SysEventData[] { 
            new SysEventData((int)GameEventID.ResCanUploadCustomMap, new GameEventHandle(OnRespCanUploadCustomMap)),
            new SysEventData((int)GameEventID.UploadCustomMapSucceed, new GameEventHandle(OnUploadCustomMapSucceed)),
            new SysEventData((int)GameEventID.UploadCustomMapFailed, new GameEventHandle(OnUploadCustomMapFailed)),
            new SysEventData((int)csproto.CSProtoExtension.GetProtocolID(typeof(csproto.CSResCalculateCustomMapCompelexity)),new GameEventHandle(OnRespCalculateCustomMapCompelexity)),
        };
    }

    /// <summary>
    /// Each button has an alpha tween and a scale tween. They play forward to reveal the button and
    /// are reset to the start when it is hidden.
    /// </summary>
    public UIGrid m_btnsGrid;
    public UIButton m_upLoadBtn;
    public TweenAlpha m_upLoadBtn_TA;
    public TweenScale m_upLoadBtn_TS;

    public UIButton m_closeBtn;
    public TweenAlpha m_closeBtn_TA;
    public TweenScale m_closeBtn_TS;

    public UIButton m_restartBtn;
    public TweenAlpha m_restartBtn_TA;
    public TweenScale m_restartBtn_TS;

    public DaldanexIcon m_reward;
    public List<UIBattleStar> m_stars;

    public UIGrid m_successInfoGrid;
    public UIMapEditorSuccessInfo m_successPrefab;

    public UITweener m_rewardTween;

    public DaldanexTitleTips m_tips;
    /// <summary>
    /// Rows built by SetSuccessMessages. This stays null until the star coroutine reaches that
    /// step.
    /// </summary>
    private List<UIMapEditorSuccessInfo> m_successInfos;
    private int m_starCount;
    private LevelSuccessInfo m_levelSuccessInfo;
    private BattleMapController m_mapController;

    public UILevelCustomActionCount m_actionCount;
    public DaldanexLabel m_compelexity;
    protected override void OnStarted()
    {
        // Listeners are wired once. The panel then stays hidden until the complexity reply calls
        // Show.
        UIEvents();
        Hide();
    }

    protected override void OnDestroyed()
    {
        
    }
    protected override void OnShowed(IEvent evt)
    {
        // The action count label is hidden while the results play in.
        m_actionCount.m_actionCount.gameObject.SetActive(false);
        StartCoroutine(ShowStars(m_starCount));
        // Below three stars a tip explains why uploading is not possible, and EnableButton later
        // keeps the upload button hidden.
        if(m_starCount < 3)
        {
            GameSystem.EventMgr.TriggerEvent(new GameEvent((int)eComGameEvent.SHOW_TIPS, "没有获得三星不能上传地图"));
        }
    }

    protected override void OnHided(IEvent evt)
    {
        DisableButton();
    }

    /// <summary>
    /// Must come before SetSuccessInfo, which reads MapData from this controller and calls it.
    /// </summary>
    public void Init(BattleMapController mapController)
    {
        m_mapController = mapController;
    }

    public void SetSuccessInfo(LevelSuccessInfo levelSuccessInfo)
    {
        m_levelSuccessInfo = levelSuccessInfo;
        m_starCount = m_levelSuccessInfo.Stars;
        m_actionCount.Init(m_mapController.MapData.Actions);
        // The reply to this request is handled by OnRespCalculateCustomMapCompelexity, which shows
        // the panel.
        m_mapController.OnReqCalculateCustomMapCompelexity(m_starCount);
    }
    void OnClick_Close()
    {
        GameSystem.EventMgr.TriggerEvent(new GameEvent((int)eComGameEvent.HIDE_BATTLE_SUCCESS));
    }

    /// <summary>
    /// After a successful upload only close remains. After a failure, all three buttons come back
    /// so the player can try again or restart.
    /// </summary>
    public void EnableButtonInUploadSuccess()
    {
         EnableCloseButton();
         DisableRestartButton();
         DisableUploadButton();
         m_btnsGrid.Reposition();
    }

    public void EnableButtonInUploadFailed()
    {
        EnableCloseButton();
        EnableRestartButton();
        EnableUploadButton();
        m_btnsGrid.Reposition();
    }

    /// <summary>
    /// Button state at the end of the reveal: close hidden, restart shown, and upload shown only
    /// when m_starCount is exactly 3.
    /// </summary>
    void EnableButton()
    {
        DisableCloseButton();
        if(m_starCount == 3)
        {
            EnableUploadButton();
        }
        else
        {
            DisableUploadButton();
        }
        EnableRestartButton();
        m_btnsGrid.Reposition();
    }

    void EnableCloseButton()
    {
        m_closeBtn.gameObject.SetActive(true);
        m_closeBtn_TA.PlayForward();
        m_closeBtn_TS.PlayForward();
    }
    void EnableUploadButton()
    {
        m_upLoadBtn.gameObject.SetActive(true);
        m_upLoadBtn_TA.PlayForward();
        m_upLoadBtn_TS.PlayForward();
    }

    void EnableRestartButton()
    {
        m_restartBtn.gameObject.SetActive(true);
        m_restartBtn_TA.PlayForward();
        m_restartBtn_TS.PlayForward();
    }

    void DisableButton()
    {
        DisableUploadButton();
        DisableCloseButton();
        DisableRestartButton();
        m_btnsGrid.Reposition();
    }
    void DisableUploadButton()
    {
        m_upLoadBtn.gameObject.SetActive(false);
        m_upLoadBtn_TA.ResetToBeginning();
        m_upLoadBtn_TS.ResetToBeginning();
    }
    void DisableCloseButton()
    {
        m_closeBtn.gameObject.SetActive(false);
        m_closeBtn_TA.ResetToBeginning();
        m_closeBtn_TS.ResetToBeginning();
    }
    void DisableRestartButton()
    {
        m_restartBtn.gameObject.SetActive(false);
        m_restartBtn_TA.ResetToBeginning();
        m_restartBtn_TS.ResetToBeginning();
    }

    /// <summary>
    /// Waits 0.5 s, then fills one star every 0.5 s; for 3 stars the rows start after about 2 s.
    /// Each condition row is then activated m_delayTime apart, and the buttons come last.
    /// </summary>
    IEnumerator ShowStars(int stars)
    {
        int starIdx = 0;
        yield return new WaitForSeconds(0.5f);
        while (starIdx < stars)
        {
            m_stars[starIdx].ShowFull();
            yield return new WaitForSeconds(0.5f);
            starIdx++;
        }

        SetSuccessMessages();
        foreach(var info in m_successInfos)
        {
            info.gameObject.SetActive(true);
            yield return new WaitForSeconds(m_delayTime);
        }

        EnableButton();
    }
    public float m_delayTime = 0.3f;
    void SetSuccessMessages()
    {
        m_successInfos = new List<UIMapEditorSuccessInfo>();

        foreach (var item in m_levelSuccessInfo.SuccessCondition)
        {
            SUCCESS_CONDITIONS_DATA data;
            // Conditions with no table entry get no row.
            if (DICT_SUCCESS_CONDITIONS.Para.TryGetValue(item.m_conditionID, out data))
            {
                int result = item.m_curCount;
                int total = item.m_maxCount;
                string progressText = "";
                // TYPE 1 conditions show only the current count. Others show current/max: 2 of 5
                // gives "2/5", appended to the translated description.
                if (data.TYPE == 1)
                {
                    progressText = string.Format("{0}", result);
                }
                else
                {
                    progressText = string.Format("{0}/{1}", result, total);
                }

                string msg = DaldanexLabelLocalization.GetTranslageText(data.DESCRIPTION) + progressText;

                UIMapEditorSuccessInfo info = UnityEngine.Object.Instantiate(m_successPrefab);
                info.transform.parent = m_successInfoGrid.transform;
                info.transform.localScale = Vector3.one;
                info.ShowMessage(item.m_conditionID, item.m_isFinished, 0, msg);
                m_successInfos.Add(info);
            }
        }

        // Lays out the grid once, after all rows are parented.
        m_successInfoGrid.Reposition();
    }

    void UIEvents()
    {
        UIEventListener.Get(m_closeBtn.gameObject).onClick = OnClicked_BackToLevelCustomRank;
        UIEventListener.Get(m_restartBtn.gameObject).onClick = OnClicked_RestartBattle;
        UIEventListener.Get(m_upLoadBtn.gameObject).onClick = (p) => { OnClick_UploadCustomMap(); };
        UIEventListener.Get(m_closeBtn.gameObject).onClick = (p) => { OnClick_Close(); };
    }
    void OnClick_UploadCustomMap()
    {
            // The upload button is hidden right away, so it cannot be pressed again while an
            // upload runs. The success or failure handlers bring the buttons back.
            DisableUploadButton();
            m_btnsGrid.Reposition();

        //判断关卡地图类型
        if (m_mapController.MapData.MapDesignerType == MapDesignerType.COIN_TILE)
        {
            //编程宝石
            GameSystem.EventMgr.TriggerEvent(new GameEvent((int)eComGameEvent.GAME_SYS_BEGIN_UPLOAD_COIN_MAP, m_actionCount.GetActionCounts()));
        }
        else
        {
            //正常关
            GameSystem.EventMgr.TriggerEvent(new GameEvent((int)eComGameEvent.GAME_SYS_BEGIN_UPLOAD_MAP));
            // Non-coin maps begin the upload event and ask UploadCustomMapHandler whether this map
            // id can be uploaded.
            UnitySingleton<UploadCustomMapHandler>.Instance.OnReqCheckCanUpload(m_mapController.MapID);
        }

    }
    /// <summary>
    /// Removes the condition rows before switching to the rank view, so the next success screen
    /// starts without old rows.
    /// </summary>
    void OnClicked_BackToLevelCustomRank(GameObject go)
    {
        NGUITools.DestroyChildren(m_successInfoGrid.transform);
        m_successInfos.Clear();
        GameSystem.EventMgr.TriggerEvent(new GameEvent((int)eComGameEvent.SHOW_LEVEL_CUSTOM_RANK));
    }
    void OnClicked_RestartBattle(GameObject go)
    {
        // Restart clears the reward scale and tween, buttons, stars and rows, and hides the panel,
        // so the next success starts from an empty state.
        GameSystem.EventMgr.TriggerEvent(new GameEvent((int)eComGameEvent.RESTART_BATTLE_GAME));
        m_reward.transform.localScale = Vector3.zero;
        m_rewardTween.ResetToBeginning();
        DisableButton();
        for (int i = 0; i < m_stars.Count; i++)
        {
            m_stars[i].ShowEmpty();
        }
        Hide();
        NGUITools.DestroyChildren(m_successInfoGrid.transform);
        m_successInfos.Clear();
    }

    /// <summary>
    /// Upload is allowed, so the capture step is triggered next.
    /// </summary>
    bool OnRespCanUploadCustomMap(IEvent evt)
    {
        Debugger.LogDebug("[jdoe] 可以上传地图");
        GameSystem.EventMgr.TriggerEvent(new GameEvent((int)eComGameEvent.GAME_SYS_BEGIN_CAPTURE));
        return false;
    }

    bool OnUploadCustomMapSucceed(IEvent evt)
    {
        EnableButtonInUploadSuccess();
        return false;
    }

    bool OnUploadCustomMapFailed(IEvent evt)
    {
        EnableButtonInUploadFailed();
        return false;
    }

    /// <summary>
    /// Stores the server's complexity on the saved custom map with the same file name, saves it,
    /// and shows it with one decimal. The panel is shown even if no saved map matches; in that case
    /// the label keeps its old text.
    /// </summary>
    bool OnRespCalculateCustomMapCompelexity(IEvent evt)
    {
        csproto.CSMsgResBody csBody = ((CSMsgResponse)evt.GetParam1()).Body;
        uint complexity = csBody.CalculateCompelexity.Complexity;

        ObjMap mapObj = Singleton<GameSaver>.Instance.Recoder.MapsManager.FindMyCustomMapWithFileName(m_mapController.MapData.FileName);
        if (mapObj != null)
        {
            mapObj.Complexity = complexity;
            Singleton<GameSaver>.Instance.SaveToFile();
            m_compelexity.Text = String.Format("{0:F1}", mapObj.Complexity + 0.05);   // 防止显示的数字向下舍去1/10（例如6.25）
        }

        Show();

        return false;
    }
    }
