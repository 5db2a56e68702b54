using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Drives the endless (and milestone) minesweeper run of BattleSys, as LevelBattleController drives
/// the level mode: each level is a random board (UIBorad) that grows by a row or a column after a
/// win; uncovers score with combos, a mine costs score and a life, the countdown and one revive by
/// ad. State handlers are called from the BattleStateSys states. (The file the board, cells and
/// states were written against named it BattleController, which is the code-puzzle's battle.)
/// </summary>
public class MineBattleController : MonoBehaviour
{
    public UIBorad m_uiBorad;
    public UIGameInfo m_uiGameInfo;

    public AudioClip m_mark_audio;
    public AudioClip m_showMine_audio;

    private int m_baseRow;
    private int m_baseColumn;
    private int m_baseMineNum;
    private int m_baseLevelTime;
    private int m_baseAddScore;
    private int m_baseDeduction;
    private int m_adTime;
    private int m_mineBounce;
    private int m_markMineBounce;
    private int m_addMine;
    private int m_baseLife;
    private int m_baseLevel;
    private int m_baseTotalScore;
    private float m_comboTimeLimit;

    private int m_curRow;
    private int m_curColumn;
    private int m_mineCount;
    private int m_curLevel;
    private int m_lifes;
    private int m_combo;
    private float m_comboTime;
    private bool m_isCombo;
    private bool m_isPlaying;
    private bool m_isNewLevel;
    private bool m_isGameWin;
    private GameRecord m_gameRecord;
    private BattleActionData m_actionData;
    private FailedReason m_failedReason;
    private LevelUseTimeRank m_usedTimeRank;
    private List<int> m_isPlayedAudioInRow = new List<int>();

    public float LevelTime { get; private set; }
    public bool hadReviveTime { get; private set; }                  //本局已复活过
    public bool isGameWin => m_isGameWin;
    public bool isMarkMode { get; private set; }
    public bool PressToMark { get; private set; }
    public int TotalScore => m_gameRecord.TotalScore;

    void Awake()
    {
        GameSystem.EventMgr.AddListener(SysGameEvent.EVENT_BATTLE_START, OnEventResetGame);
        GameSystem.EventMgr.AddListener(UIBase.START_RESET_BATTLE, OnEventResetGame);
        GameSystem.EventMgr.AddListener(UIBase.START_PVE_GAME_ADD_LEVEL, OnEventNextLevel);
        GameSystem.EventMgr.AddListener(UIBase.START_BATTLE_REVIVE, OnEventBattleRevival);
        GameSystem.EventMgr.AddListener(UIBase.START_BATTLE_ADD_TIP_CANCLE, OnEventCancelRevive);
        GameSystem.EventMgr.AddListener(UIBase.START_PVE_GAME_DOUBLE_COINS, OnEventDoubleCoins);
    }

    void OnDestroy()
    {
        GameSystem.EventMgr.DetachListener(SysGameEvent.EVENT_BATTLE_START, OnEventResetGame);
        GameSystem.EventMgr.DetachListener(UIBase.START_RESET_BATTLE, OnEventResetGame);
        GameSystem.EventMgr.DetachListener(UIBase.START_PVE_GAME_ADD_LEVEL, OnEventNextLevel);
        GameSystem.EventMgr.DetachListener(UIBase.START_BATTLE_REVIVE, OnEventBattleRevival);
        GameSystem.EventMgr.DetachListener(UIBase.START_BATTLE_ADD_TIP_CANCLE, OnEventCancelRevive);
        GameSystem.EventMgr.DetachListener(UIBase.START_PVE_GAME_DOUBLE_COINS, OnEventDoubleCoins);
    }

    void Update()
    {
        // The combo drops back to zero once m_comboTimeLimit seconds pass without an uncover.
        if (m_isCombo)
        {
            if (m_comboTime > m_comboTimeLimit)
            {
                ResetCombo();
            }
            else
            {
                m_comboTime += Time.deltaTime;
                m_uiGameInfo.UpdateComboLeftTime(m_comboTimeLimit, m_comboTime);
            }
        }
    }

    /// <summary>
    /// 根据配表设置数据
    /// </summary>
    public void BattleInit(BattleBaseInfo baseInfo)
    {
        m_baseRow = baseInfo.m_baseRow;
        m_baseColumn = baseInfo.m_baseColumn;
        m_baseMineNum = baseInfo.m_baseMineNum;
        m_baseLevelTime = baseInfo.m_baseLevelTime;
        m_baseAddScore = baseInfo.m_baseScore;
        m_baseDeduction = baseInfo.m_baseDeduction;
        m_adTime = baseInfo.m_adTime;
        m_mineBounce = baseInfo.m_mineBounce;
        m_markMineBounce = baseInfo.m_markMineBounce;
        m_addMine = baseInfo.m_addMine;
        m_baseLife = baseInfo.m_baseLife;
        m_baseLevel = baseInfo.m_baseLevel;
        m_baseTotalScore = baseInfo.m_baseTotalScore;
        m_comboTimeLimit = baseInfo.m_comboTimeLimit;
    }

    /// <summary>
    /// The other players' times on the current level, from the reply to the level start.
    /// </summary>
    public void SetLevelUsedTimeRank(csproto.CSUseTimeRankInfo useTimeRankInfo)
    {
        m_usedTimeRank = new LevelUseTimeRank();
        m_usedTimeRank.SetRankInfo(useTimeRankInfo);
    }

    #region 事件
    /// <summary>
    /// A new run from the base level and score: the board goes back to its base size.
    /// </summary>
    bool OnEventResetGame(IEvent evt)
    {
        m_curRow = m_baseRow;
        m_curColumn = m_baseColumn;
        m_mineCount = m_baseMineNum;
        m_curLevel = m_baseLevel;
        m_lifes = m_baseLife;
        hadReviveTime = false;
        isMarkMode = false;
        PressToMark = PlayerPrefs.GetInt("PressToMark", 1) == 1;
        m_gameRecord = new GameRecord(GameType.Unlimit);
        m_gameRecord.SetBaseTotalScore(m_baseTotalScore);
        m_gameRecord.SetBaseLevel(m_baseLevel);
        m_uiBorad.ClearUIElements();
        BattleStateSys.Instance.ChangeState(BattleStateID.Ready);
        return false;
    }

    /// <summary>
    /// The next level: one more column while the board is at most a column wider than high, else
    /// one more row, and m_addMine more mines; the score and used time go on.
    /// </summary>
    bool OnEventNextLevel(IEvent evt)
    {
        if (0 <= m_curColumn - m_curRow && m_curColumn - m_curRow <= 1)
        {
            m_curColumn++;
        }
        else
        {
            m_curRow++;
        }
        m_mineCount += m_addMine;

        int baseScore = m_gameRecord.TotalScore;
        float usedTime = m_gameRecord.GetTotalUsedTime();
        int mineCount = m_gameRecord.GetTotalMineCount();
        m_gameRecord = new GameRecord(GameType.Unlimit);
        m_gameRecord.SetBaseTotalScore(baseScore);
        m_gameRecord.SetBaseLevel(m_curLevel);
        m_gameRecord.SetBaseUsedTime(usedTime);
        m_gameRecord.SetBaseClearMineCount(mineCount);
        BattleStateSys.Instance.ChangeState(BattleStateID.Ready);
        return false;
    }

    /// <summary>
    /// The revive an ad gives, once a run: m_adTime more seconds and full lives.
    /// </summary>
    bool OnEventBattleRevival(IEvent evt)
    {
        hadReviveTime = true;
        m_lifes = m_baseLife;
        if (m_failedReason == FailedReason.TimeUp)
        {
            LevelTime = m_adTime;
            m_gameRecord.AfterWatchingAd(LevelRecord.LevelAdReason.TimeUp);
        }
        else
        {
            m_gameRecord.AfterWatchingAd(LevelRecord.LevelAdReason.TriggerMine);
        }
        m_uiGameInfo.UpdateLeftTime(LevelTime);
        FailState failed = (FailState)BattleStateSys.Instance.GetBattleState(BattleStateID.Failed);
        failed.OnAddTimeFinished();
        failed.OnAddHpFinished();
        return false;
    }

    bool OnEventCancelRevive(IEvent evt)
    {
        BattleStateSys.Instance.ChangeState(BattleStateID.Balance);
        return false;
    }

    bool OnEventDoubleCoins(IEvent evt)
    {
        m_gameRecord.AfterWatchingAd(LevelRecord.LevelAdReason.DoubleCoins);
        m_gameRecord.SetDoubleCoins();
        m_uiGameInfo.UpdateCoins(m_gameRecord.TotalCoins, true);
        return false;
    }
    #endregion

    #region 状态
    /// <summary>
    /// 准备阶段，创建新关卡
    /// </summary>
    public void OnEnterReadyState()
    {
        m_actionData = new BattleActionData();
        m_curLevel++;
        m_isPlaying = false;
        m_isNewLevel = true;
        m_isPlayedAudioInRow.Clear();

        m_uiBorad.CreateNewGame(m_curRow, m_curColumn, m_mineCount);
        m_gameRecord.OnNewLevel(m_curRow * m_curColumn, m_curLevel, m_mineCount);
        UpdateSuccessCondition();
        ResetCombo();
        LevelTime = m_baseLevelTime;
        m_uiGameInfo.SetLevelInfo(m_curLevel, LevelTime, m_uiBorad.LeftMineCount, TotalScore);
        m_uiGameInfo.UpdateCoins(m_gameRecord.TotalCoins, false);

        // 进入关卡请求: the reply brings the other players' times on this level.
        GameRoot.GetGameSystem<BattleSys>().SendReqUseTimeRankInLevel(m_curLevel);

        ((ReadyState)BattleStateSys.Instance.GetBattleState(BattleStateID.Ready)).OnAddTimeFinished();
        m_uiBorad.PlayCreateBroadAnim();
    }

    public void OnLeaveReadyState()
    {
    }

    public void OnCreateAllElementsFinished()
    {
        m_uiBorad.ShowBorder();
    }

    public void OnEnterPlayState()
    {
        m_isPlaying = true;
        m_failedReason = FailedReason.None;
        m_uiBorad.GameStart();
        m_uiGameInfo.SetGameIsPlaying(true);
    }

    public void OnLeavePlayState()
    {
        SetPause();
    }

    public void OnEnterPauseState()
    {
        SetPause();
    }

    /// <summary>
    /// Offers the revive (the ad tips), which a run gets once.
    /// </summary>
    public void OnEnterFailedState()
    {
        GameSystem.EventMgr.TriggerEvent(new GameEvent(UIBase.START_WATCH_AD_TIPS_SHOW, m_failedReason, m_curLevel));
    }

    public void OnEnterBalanceState()
    {
        SetPause();
        MineBounce(isGameWin);
        m_uiBorad.PlayClosingEffect();
    }

    public void ShowAllMines()
    {
        m_uiBorad.ShowAllMines(isGameWin);
    }

    /// <summary>
    /// Shows the total after the mine score, which ends the balance.
    /// </summary>
    public void ShowMineBounce()
    {
        m_uiGameInfo.SetScore(TotalScore, isGameWin);
        ((BalanceState)BattleStateSys.Instance.GetBattleState(BattleStateID.Balance)).OnFinishedShowMinesBounce();
    }

    /// <summary>
    /// A lost run offers to double its coins; the balance waits for the offer (UIBattleDoubleCoins),
    /// whose cancel ends the run.
    /// </summary>
    public void ShowDoubleCoinsTips()
    {
        GameSystem.EventMgr.TriggerEvent(new GameEvent(UIBase.START_PVE_DOUBLE_COINS_SHOW, m_gameRecord));
    }

    /// <summary>
    /// A won level saves the milestone and offers the next level; a lost run saves its record and
    /// shows the result.
    /// </summary>
    public void OnEnterEndState()
    {
        SetPause();
        m_gameRecord.UpdateLevelClickCount(m_actionData.m_totalClick, m_actionData.m_totalAction,
            m_actionData.m_trueClicks, m_actionData.m_autoUncover);
        BattleSys battleSys = GameRoot.GetGameSystem<BattleSys>();
        if (isGameWin)
        {
            m_gameRecord.UpdateCoins();
            battleSys.SendReqUpdateMilestone(m_curLevel, TotalScore, m_gameRecord.GetTotalUsedTime());
            GameSystem.EventMgr.TriggerEvent(new GameEvent(UIBase.START_PVE_DOUBLE_TIME_SHOW));
        }
        else
        {
            battleSys.SaveNormalGameRecord(m_gameRecord);
            GameResult result = new GameResult(new List<SuccessInfo> {
                new SuccessInfo(DICT_COMMON_LABEL.Para[33].DESCRIPTION, (m_curLevel - 1).ToString(), ResultType.Level),
                new SuccessInfo(DICT_COMMON_LABEL.Para[19].DESCRIPTION, m_gameRecord.GetTotalUsedTime().ToString("F2"), ResultType.Time),
                new SuccessInfo(DICT_COMMON_LABEL.Para[20].DESCRIPTION, m_gameRecord.GetTotalMineCount().ToString(), ResultType.MineCount),
                new SuccessInfo(TotalScore.ToString(), ResultType.TotalScore)
            });
            result.m_failedReason = m_failedReason;
            GameSystem.EventMgr.TriggerEvent(new GameEvent(UIBase.START_PVE_SHOW_FAILED_RESULT, result));
        }
    }

    public void OnLeaveEndState()
    {
    }
    #endregion

    #region 格子
    public bool IsPlaying()
    {
        return m_isPlaying;
    }

    /// <summary>
    /// 第一次点击必然安全
    /// </summary>
    public void CheckFirstClick(UIElement element)
    {
        if (m_isNewLevel)
        {
            m_isNewLevel = false;
            m_uiBorad.CheckFirstElement(element.Row, element.Column);
        }
    }

    /// <summary>
    /// An uncover raises the combo; it scores every safe cell it opens times the base score and
    /// the combo.
    /// </summary>
    public void UncoverElement(UIElement element)
    {
        m_actionData.UpdateTrueClickCount();
        m_isCombo = true;
        m_combo++;
        m_comboTime = 0;
        m_uiGameInfo.UpdateCombo(m_combo);
        m_gameRecord.UpdateCombo(m_combo);

        List<UIElement> safeElements = new List<UIElement>();
        FindAllSafeElementAroundElement(element, safeElements);
        int score = safeElements.Count * m_baseAddScore * m_combo;
        m_gameRecord.AddScore(score);
        m_uiGameInfo.AddScore(score, TotalScore);
        m_actionData.UpdateAutoUncover(safeElements.Count);
    }

    void FindAllSafeElementAroundElement(UIElement element, List<UIElement> elements)
    {
        if (!elements.Contains(element))
        {
            elements.Add(element);
            if (element.NearMineCount == 0)
            {
                foreach (UIElement nearElement in m_uiBorad.GetNearElements(element))
                {
                    if (!nearElement.IsMarked() && !nearElement.IsVisited() && !nearElement.IsEmpty())
                    {
                        FindAllSafeElementAroundElement(nearElement, elements);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 快速挖开: once the flags (and set-off mines) around a number match it, every covered
    /// neighbour is opened; otherwise they flash.
    /// </summary>
    public void QuickUncover(UIElement element)
    {
        List<UIElement> nearElements = m_uiBorad.GetNearElements(element);
        int count = 0;
        foreach (UIElement nearElement in nearElements)
        {
            if (nearElement.IsMarked() || nearElement.isTriggered)
            {
                count++;
            }
        }
        if (count == element.NearMineCount)
        {
            bool needTrigger = false;
            foreach (UIElement nearElement in nearElements)
            {
                if (nearElement.State == ElementState.Normal)
                {
                    nearElement.OnQuickUncover();
                    needTrigger = true;
                }
            }
            if (needTrigger)
            {
                UncoverElement(element);
            }
        }
        else
        {
            foreach (UIElement nearElement in nearElements)
            {
                nearElement.Flashing();
            }
        }
    }

    public void OnElementVisited(UIElement element)
    {
        m_gameRecord.UpdateNumberShowCount(element.NearMineCount);
        UpdateSuccessCondition();
        if (element.NearMineCount == 0)
        {
            m_uiBorad.UncoverNearElement(element);
        }
    }

    public void OnMarkElement()
    {
        if (m_mark_audio)
        {
            UnitySingleton<AudioManager>.Instance.PlaySoundEffect(m_mark_audio);
        }
        UpdateSuccessCondition();
    }

    /// <summary>
    /// 踩雷: the penalty grows with the mines already cleared; the last life fails the run.
    /// </summary>
    public void MineTrigger(UIElement element)
    {
        ResetCombo();
        int deductionScore = m_baseDeduction * (m_mineCount - m_uiBorad.LeftMineCount);
        m_gameRecord.AddScore(-deductionScore);
        m_gameRecord.AddExplosionTime();
        m_uiBorad.PlayExplosionEffect();
        m_uiGameInfo.LoseScore(TotalScore);
        m_lifes = Mathf.Max(0, m_lifes - 1);
        if (m_lifes == 0)
        {
            m_failedReason = FailedReason.TriggerMine;
            BattleStateSys.Instance.ChangeState(BattleStateID.Failed);
        }
    }

    public void PlayLeftMineAudioInRow(int row)
    {
        if (m_showMine_audio != null && !m_isPlayedAudioInRow.Contains(row))
        {
            m_isPlayedAudioInRow.Add(row);
            UnitySingleton<AudioManager>.Instance.PlaySoundEffect(m_showMine_audio);
        }
    }

    public void UpdateTotalClick()
    {
        m_actionData.UpdateTotalClick();
    }

    public void UpdateTotalAction()
    {
        m_actionData.UpdateTotalAction();
    }
    #endregion

    public void UpdateLeftTime(float leftTime)
    {
        m_uiGameInfo.UpdateLeftTime(leftTime);
        m_gameRecord.AddUsedTime(LevelTime - leftTime);
        LevelTime = leftTime;
    }

    public void OnTimesUp()
    {
        m_failedReason = FailedReason.TimeUp;
    }

    void UpdateSuccessCondition()
    {
        m_isGameWin = m_uiBorad.IsWin();
    }

    void ResetCombo()
    {
        m_isCombo = false;
        m_combo = 0;
        m_comboTime = 0;
        m_uiGameInfo.UpdateCombo(m_combo);
    }

    void SetPause()
    {
        m_isPlaying = false;
        m_uiGameInfo.SetGameIsPlaying(false);
    }

    /// <summary>
    /// 地雷结算: a win scores every mine, the flagged ones at the mark bonus; a loss only the
    /// correct flags.
    /// </summary>
    void MineBounce(bool isWin)
    {
        int leftMineCount = m_uiBorad.LeftMineCount;
        int markCorrectCount = m_uiBorad.MineMarkedCount;
        int mineScore = markCorrectCount * m_markMineBounce;
        int mineCount = markCorrectCount;
        if (isWin)
        {
            mineScore += (leftMineCount - markCorrectCount) * m_mineBounce;
            mineCount = leftMineCount;
        }
        m_gameRecord.SetLevelMineCount(mineCount, markCorrectCount);
        m_gameRecord.AddScore(mineScore);
    }
}
