/*
 * Victory screen. The battle-win event stores the level ID, star count and success info, then
 * shows the panel. Showing looks up the level's tile reward and runs a coroutine that fills stars
 * one at a time, shows the reward, brings in one line per success condition, and finally animates
 * the buttons in. Hiding or restarting destroys the spawned lines and resets the buttons; restart
 * also empties the stars and reward and raises the restart event. Share responses are only logged.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using csproto;
using TelmeDex;

public class UISuccess : UIBase
{
    public UIGrid m_btnsGrid;
    public UIButton m_closeBtn;
    public TweenAlpha m_closeBtn_TA;
    public TweenScale m_closeBtn_TS;
    public UIButton m_restartBtn;
    public TweenAlpha m_restartBtn_TA;
    public TweenScale m_restartBtn_TS;
    public UIButton m_shareCapture;
    public TweenAlpha m_shareCapture_TA;
    public TweenScale m_shareCapture_TS;
    public DaldanexIcon m_reward;
    public List<UIBattleStar> m_stars;
    public UIGrid m_successInfoGrid;
    public UISuccessInfo m_successPrefab;
    public UITweener m_rewardTween;
    /// <summary>
    /// Seconds between showing each success-condition line.
    /// </summary>
    public float m_delayTime = 0.3f;
    public DaldanexTitleTips m_tips;
    /// <summary>
    /// Rebuilt in SetSuccessMessages on every show; it stays null until the first show.
    /// </summary>
    List<UISuccessInfo>m_successInfos;
    int m_levelID = 0;
    int m_starCount = 0;
    private LevelSuccessInfo m_levelSuccessInfo;

    protected override SysEventData[] GetUIEventMap()
    {
        SysEventData[] eventMap = new SysEventData[]
        {
            new SysEventData(GameEventID.UIEvent_BattleWin, OnBattleWin),
            new SysEventData(GameEventID.UIEvent_SuccessShow, Show),
            new SysEventData(CSProtoExtension.GetProtocolID(typeof(CSResShareGame)), HandleShareGame),
        };
        return eventMap;
    }

    protected override void OnStarted()
    {
        UIEvents();
        Hide(null);
    }

    protected override void OnDestroyed()
    {
    }

    protected override void OnShowed(IEvent evt)
    {
        int tileReward = 0;
        LEVELS_DATA levelData;
        // If the level is not in the table, tileReward stays 0 and is passed on unchanged.
        if (DICT_LEVELS.Para.TryGetValue(m_levelID, out levelData))
        {
            tileReward = levelData.REWARD_TILE;
        }
        StartCoroutine(ShowStars(m_starCount, tileReward));
    }

    protected override void OnHided(IEvent evt)
    {
        // Buttons and their tweens are reset and the spawned condition lines destroyed, so the
        // next show starts clean.
        DisableButton();
        if (m_successInfoGrid != null)
        {
            NGUITools.DestroyChildren(m_successInfoGrid.transform);
        }
        if(m_successInfos!=null)
        {
            m_successInfos.Clear();
        }

    }

    private bool OnBattleWin(IEvent evt)
    {
        // The event's first parameter must be a LevelSuccessInfo. The level and star fields are
        // set before showing because OnShowed reads them.
        m_levelSuccessInfo = (LevelSuccessInfo)evt.GetParam1();
        m_levelID = m_levelSuccessInfo.LevelID;
        m_starCount = m_levelSuccessInfo.Stars;
        Show();
        return false;
    }
    public void EnableButton()
    {
        m_closeBtn.gameObject.SetActive(true);
        m_closeBtn_TA.PlayForward();
        m_closeBtn_TS.PlayForward();

        m_restartBtn.gameObject.SetActive(true);
        m_restartBtn_TA.PlayForward();
        m_restartBtn_TS.PlayForward();

        m_shareCapture.gameObject.SetActive(true);
        m_shareCapture_TA.PlayForward();
        m_shareCapture_TS.PlayForward();

        // Repositioned after activation so the grid lays out the buttons that are now visible.
        m_btnsGrid.Reposition();
    }
    public void DisableButton()
    {
        m_closeBtn.gameObject.SetActive(false);
        m_restartBtn.gameObject.SetActive(false);
        m_shareCapture.gameObject.SetActive(false);

        // Resetting the tweens means the next EnableButton plays them from the start.
        m_closeBtn_TA.ResetToBeginning();
        m_closeBtn_TS.ResetToBeginning();

        m_restartBtn_TA.ResetToBeginning();
        m_restartBtn_TS.ResetToBeginning();

        m_shareCapture_TA.ResetToBeginning();
        m_shareCapture_TS.ResetToBeginning();
    }

    /// <summary>
    /// The reward appears only if the tile ID exists in the tile prefab table; otherwise nothing is
    /// shown.
    /// </summary>
    void ShowTileReward(int tileReward)
    {
        TILE_PREFAB_DATA tileData;
        if (DICT_TILE_PREFAB.Para.TryGetValue(tileReward, out tileData))
        {
            m_reward.IconPath = tileData.ICON;
            m_rewardTween.PlayForward();
        }
    }
    /// <summary>
    /// Uses scaled WaitForSeconds, so a time scale left at 2 halves every pause. Example: with 2
    /// stars and 3 star slots, it waits 0.5 s, fills slot 0, waits, fills slot 1, waits, and leaves
    /// slot 2 untouched.
    /// </summary>
    IEnumerator ShowStars(int stars, int tileReward)
    {
        yield return new WaitForSeconds(0.5f);

        for (int index = 0; index < m_stars.Count; index++)
        {
            if (stars > index)
            {
                m_stars[index].ShowFull();
                yield return new WaitForSeconds(0.5f);
            }
        }

        ShowTileReward(tileReward);

        // The lines are built before the loop, and each is activated in turn, m_delayTime apart.
        SetSuccessMessages();
        foreach (var info in m_successInfos)
        {
            info.gameObject.SetActive(true);
            yield return new WaitForSeconds(m_delayTime);
        }
        // Buttons appear only after the whole sequence, so restart and exit are unavailable while
        // it plays.
        EnableButton();
    }

    private void SetSuccessMessages()
    {
        m_successInfos = new List<UISuccessInfo>();
        UISuccessInfo go;
        foreach (var condition in m_levelSuccessInfo.SuccessCondition)
        {
            // Conditions missing from the table are skipped, which protects UISuccessInfo's
            // unguarded indexer lookup.
            if (DICT_SUCCESS_CONDITIONS.Para.ContainsKey(condition.m_conditionID))
            {
                go = GameObject.Instantiate(m_successPrefab);
                go.transform.parent = m_successInfoGrid.transform;
                // Scale is reset after reparenting, for the same reason as in the battle screen.
                go.transform.localScale = Vector3.one;
                go.ShowMessage(condition.m_conditionID, condition.m_isFinished);
                m_successInfos.Add(go);
            }
        }
        m_successInfoGrid.Reposition();
    }

    private void UIEvents()
    {
        UIEventListener.Get(m_shareCapture.gameObject).onClick = OnClicked_ShareGameCapture;
        UIEventListener.Get(m_closeBtn.gameObject).onClick = OnClicked_ExitFromBattle;
        UIEventListener.Get(m_restartBtn.gameObject).onClick = OnClicked_RestartBattle;
    }

    private void OnClicked_ShareGameCapture(GameObject go=null)
    {
        //分享截屏
        GameSystem.EventMgr.TriggerEvent(new GameEvent(GameEventID.UIEvent_ShareGame));
    }

    /// <summary>
    /// From the rank list, an event is raised instead of a direct state switch; any other non-map
    /// state goes to the main home.
    /// </summary>
    private void OnClicked_ExitFromBattle(GameObject go)
    {
        if (GameRoot.PreState == EGameStateType.LevelMap)
        {
            GameRoot.SwitchToState(EGameStateType.LevelMap);
        }
        else if (GameRoot.PreState == EGameStateType.LevelCustomRank)
        {
            GameSystem.EventMgr.TriggerEvent(new GameEvent(EventArgs.LCL_Enter));
        }
        else
        {
            GameRoot.SwitchToState(EGameStateType.MainHome);
        }
    }

    private void OnClicked_RestartBattle(GameObject go)
    {
        // The restart event is raised first so the battle screen resets; then this panel clears
        // its reward, buttons, stars and lines.
        GameSystem.EventMgr.TriggerEvent(new GameEvent(GameEventID.UIEvent_RestartGame));
        // The reward is shrunk to zero and its tween rewound so it can grow in again next time.
        m_reward.transform.localScale = Vector3.zero;
        m_rewardTween.ResetToBeginning();
        DisableButton();
        for (int i = 0; i < m_stars.Count; i++)
        {
            m_stars[i].ShowEmpty();
        }
        Hide(null);
        NGUITools.DestroyChildren(m_successInfoGrid.transform);
        m_successInfos.Clear();
    }

    /// <summary>
    /// Only logs the result. Results other than success and already-shared are ignored.
    /// </summary>
    private bool HandleShareGame(IEvent evt)
    {
        CSMsgResBody body = (CSMsgResBody)((CSMsgResponse)evt.GetParam1()).Body;
        if (body.ShareGame.result == CSResShareGame.ShareResult._SUCCESS)
        {
            Debugger.LogDebug("<color = #FF00FF>[jdoe] 分享成功</color>");
        }
        else if (body.ShareGame.result == CSResShareGame.ShareResult._HASSAHRE)
        {
            Debugger.LogDebug("<color = #FF00FF>[jdoe] 今天已经分享过游戏了</color>");
        }

        return false;
    }
}
