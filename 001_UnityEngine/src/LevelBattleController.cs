/*
 * Runs one minesweeper-style battle as a scene singleton. It takes tuning values from a
 * BattleBaseInfo, loads a level map from the level tables each time the Ready state is entered,
 * and reacts to board callbacks (uncover, quick uncover, mark, mine hit) by updating score, combo,
 * lives and the cached win flag. An outside state system calls the OnEnter/OnLeave/Update methods
 * for states such as Ready, Playing, Failed, Balance and End, and this class in turn asks that
 * system to change state. Global events for revival, extra time, next level, reset, coins and exit
 * arrive through GameSystem.EventMgr listeners. Progress across levels of a run lives in
 * m_gameRecord, which is replaced on reset and next level, while m_actionData counts clicks for
 * the current level only.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TelmeDex;

/// <summary>
/// Other components reach the one instance through the UnitySingleton base. The serialized tuning
/// fields below are Inspector defaults that BattleInit overwrites from the config.
/// </summary>
public class LevelBattleController : UnitySingleton<LevelBattleController> {

    /// <summary>
    /// Inspector-assigned views. m_uiBattle shows lives, combo, time and effects; m_uiGameInfo
    /// shows the combo countdown, score, coins and level info; m_uiBorad owns the cells and answers
    /// mine counts and the win check.
    /// </summary>
    public UILevelBattle m_uiBattle;
    public UIGameInfo m_uiGameInfo;
    public UILevelBorad m_uiBorad;

    /// <summary>
    /// Every clip except m_create_element_audio is tested before it is played, so leaving one of
    /// those unset just silences that sound.
    /// </summary>
    public AudioClip m_win_audio;
    public AudioClip m_fail_audio;
    public AudioClip m_mark_audio;
    public AudioClip m_uncover_audio;
    public AudioClip m_create_element_audio;
    public AudioClip m_showMine_audio;

    /// <summary>
    /// Chooses which table CreateNewGame loads from: Level reads DICT_LEVELS and Difficult reads
    /// DICT_LEVELS_DIFFICULTY. The value is also passed to each new GameRecord.
    /// </summary>
    public GameType m_gameType;

    /// <summary>
    /// Tuning values that BattleInit overwrites from the config.
    /// </summary>
    [SerializeField]
    private int m_baseRow;
    [SerializeField]
    private int m_baseColumn;
    [SerializeField]
    private int m_baseMineNum;
    /// <summary>
    /// Replaced again by the LEVEL_TIME of each level that loads successfully, so it holds the
    /// current level's starting time.
    /// </summary>
    [SerializeField]
    private int m_baseLevelTime;
    /// <summary>
    /// Per-cell score multiplier used in UncoverElement.
    /// </summary>
    [SerializeField]
    private int m_baseAddScore;
    /// <summary>
    /// Multiplied by the number of mines no longer counted as left on the board when a mine is hit;
    /// see MineTrigger.
    /// </summary>
    [SerializeField]
    private int m_baseDeduction;
    [SerializeField]
    private int m_bounceTime;
    [SerializeField]
    private int m_baseComboBounce;
    [SerializeField]
    private int m_minCombo;
    /// <summary>
    /// Seconds allowed between uncovers before UpdateComboTime ends the combo.
    /// </summary>
    [SerializeField]
    private float m_ComboTimeLimit;
    /// <summary>
    /// On a time-out revival this becomes the whole new LevelTime; it is not added to what
    /// remained.
    /// </summary>
    [SerializeField]
    private int m_adTime;
    /// <summary>
    /// Score per mine on a win (m_mineBounce) and per correctly marked mine (m_markMineBounce); see
    /// MineBounce.
    /// </summary>
    [SerializeField]
    private int m_mineBounce;
    [SerializeField]
    private int m_markMineBounce;
    /// <summary>
    /// Level restored on reset. CreateNewGame increments m_curLevel before loading, so a base of 0
    /// starts play at level 1. OnWinGame moves it up to the level just won.
    /// </summary>
    [SerializeField]
    private int m_baseLevel;
    /// <summary>
    /// Starting score for the fresh record made on reset. A loss and both revive handlers set it to
    /// 0.
    /// </summary>
    [SerializeField]
    private int m_baseTotalScore;

    /// <summary>
    /// Grid size reset to the base values and grown one step per next level. UsedTimeBounce takes
    /// the size from the loaded map instead.
    /// </summary>
    private int m_curRow;
    private int m_curColumn;
    /// <summary>
    /// Set from m_baseMineNum on reset, or from the ratio in SetMineCount.
    /// </summary>
    private int m_mineCount;
    private int m_curLevel;
    /// <summary>
    /// Remaining lives. MineTrigger floors this at 0 and enters Failed when it reaches 0; revival
    /// and reset refill it to m_baseLife.
    /// </summary>
    private int m_lifes;
    /// <summary>
    /// m_combo counts uncovers chained within m_ComboTimeLimit seconds. m_comboTime is the time
    /// since the last one, and m_isCombo gates the countdown in Update.
    /// </summary>
    private int m_combo;
    private float m_comboTime;
    private bool m_isCombo;
    /// <summary>
    /// Created only in SetNewGameRecord, which the reset and next-level handlers call before
    /// switching to Ready. It must exist before CreateNewGame runs.
    /// </summary>
    private GameRecord m_gameRecord;
    private bool m_isPlaying;
    /// <summary>
    /// True until the first uncover of a level, so CheckFirstClick lets the board secure that first
    /// cell exactly once.
    /// </summary>
    private bool m_isNewLevel;
    /// <summary>
    /// Set by the more-time event. The next SetLevelTime consumes it, adds 15 seconds and clears
    /// it.
    /// </summary>
    private bool m_moreTimeBounce;
    /// <summary>
    /// Click counters for the current level. CreateNewGame replaces them, and they are copied into
    /// the record at End and in both revive handlers.
    /// </summary>
    private BattleActionData m_actionData;
    private MineMapData m_mapData;
    /// <summary>
    /// Incremented in UncoverElement and not cleared anywhere here. It is sent with the
    /// failed-result event.
    /// </summary>
    private int m_uncoverCount;
    /// <summary>
    /// None while playing. TimeUp, TriggerMine or Exit records why play stopped and selects the
    /// branch in OnEventBattleRevival.
    /// </summary>
    private FailedReason m_failedReason;
    private bool m_isMarkMode;
    /// <summary>
    /// Cached board win check, refreshed after each visited cell, each mark change, each revival
    /// and each new level.
    /// </summary>
    private bool m_isGameWin;
    /// <summary>
    /// One AudioSource is kept, so repeated uncovers replay the same long sound instead of starting
    /// new ones.
    /// </summary>
    private AudioSource m_uncoverAudio;
    /// <summary>
    /// Countdown for the Playing state, seeded from LevelTime on entry.
    /// </summary>
    private float m_leftTime;
    /// <summary>
    /// Rows that already played the show-mine sound. It is recreated in CreateNewGame, so each row
    /// plays once per level.
    /// </summary>
    private List<int> m_isPlayedAudioInRow;

    public bool isTimesUp { get; private set; }
    public FailedReason FailReason => m_failedReason;               //游戏失败原因
    public bool PressToMark => m_pressToMark;
    public bool isMarkMode => m_isMarkMode;                         //当前处于标记模式
    public bool isGameWin => m_isGameWin;                           //是否游戏胜利
    /// <summary>
    /// UpdateLeftTime overwrites this with the remaining time every Playing frame. After the level
    /// starts it holds the time left as of the last frame.
    /// </summary>
    public float LevelTime { get; private set; }                    //当前关卡的总时间
    public int TotalScore => m_gameRecord.TotalScore;               //游戏记录中的总分数
    /// <summary>
    /// Listeners are added at creation and removed in OnDestroy.
    /// </summary>
    public override void Awake() {
        AddEventListener();
    }
    #region 事件监听
    /// <summary>
    /// Each handler added here has a matching DetachListener with the same delegate. A new event
    /// must get both, or the destroyed controller stays registered.
    /// </summary>
    private void AddEventListener() {
        GameSystem.EventMgr.AddListener((int)EventName.BattleShow, OnBattleShow);

        GameSystem.EventMgr.AddListener((int)EventName.ShareGame, OnEventShareGame);
        GameSystem.EventMgr.AddListener((int)EventName.BattleRevival, OnEventBattleRevival);
        GameSystem.EventMgr.AddListener((int)EventName.GetMoreTime, OnEventGetMoreTime);
        GameSystem.EventMgr.AddListener((int)EventName.NextLevel, EventHandle_NextLevel);
        GameSystem.EventMgr.AddListener((int)EventName.ResetGame, EventHandler_ResetGame);
        GameSystem.EventMgr.AddListener((int)EventName.AdDisappear, EventHandler_OnCancelAdvertise);
        GameSystem.EventMgr.AddListener((int)EventName.GetDoubleCoins, OnEventGetDoubleCoins);//监听双倍金币
        GameSystem.EventMgr.AddListener((int)EventName.Exit, OnExitBattle);
        GameSystem.EventMgr.AddListener((int)EventName.CollectCoins, OnEventCollectCoins);//监听领取金币
        GameSystem.EventMgr.AddListener((int)EventName.ReviveReset, OnEventReviveReset);
        GameSystem.EventMgr.AddListener((int)EventName.ReviveExit, OnEventReviveExit);
    }
    private void OnDestroy() {
        DetachEventListener();
    }
    private void DetachEventListener() {
        GameSystem.EventMgr.DetachListener((int)EventName.BattleShow, OnBattleShow);

        GameSystem.EventMgr.DetachListener((int)EventName.ShareGame, OnEventShareGame);
        GameSystem.EventMgr.DetachListener((int)EventName.BattleRevival, OnEventBattleRevival);
        GameSystem.EventMgr.DetachListener((int)EventName.GetMoreTime, OnEventGetMoreTime);
        GameSystem.EventMgr.DetachListener((int)EventName.NextLevel, EventHandle_NextLevel);
        GameSystem.EventMgr.DetachListener((int)EventName.ResetGame, EventHandler_ResetGame);
        GameSystem.EventMgr.DetachListener((int)EventName.AdDisappear, EventHandler_OnCancelAdvertise);
        GameSystem.EventMgr.DetachListener((int)EventName.GetDoubleCoins, OnEventGetDoubleCoins);//监听双倍金币
        GameSystem.EventMgr.DetachListener((int)EventName.Exit, OnExitBattle);
        GameSystem.EventMgr.DetachListener((int)EventName.CollectCoins, OnEventCollectCoins);//监听领取金币
        GameSystem.EventMgr.DetachListener((int)EventName.ReviveReset, OnEventReviveReset);
        GameSystem.EventMgr.DetachListener((int)EventName.ReviveExit, OnEventReviveExit);
    }
    #endregion
    /// <summary>
    /// Runs every frame whatever the battle state, so the combo countdown keeps running while
    /// paused.
    /// </summary>
    private void Update() {
        UpdateComboTime();
    }
    /// <summary>
    /// 连击倒计时
    /// </summary>
    private void UpdateComboTime() {
        // Example: with a 2-second limit, deltaTime accumulates each frame. The frame that first
        // finds m_comboTime above 2 resets the combo, so the reset lands one frame after the limit
        // is crossed.
        if (m_isCombo) {
            if (m_comboTime > m_ComboTimeLimit) {
                ResetCombo();
            }
            else {
                m_comboTime += Time.deltaTime;
                m_uiGameInfo.UpdateComboLeftTime(m_ComboTimeLimit, m_comboTime);
            }
        }
    }
    /// <summary>
    /// 游戏初始化，根据配表设置数据
    /// </summary>
    /// <param name="baseInfo"></param>
    public void BattleInit(BattleBaseInfo baseInfo) {
        // Must run before the first Ready state, because CreateNewGame, revival and reset read
        // these values.
        Debugger.Log("[kove] BattleInit");
        m_baseRow = baseInfo.m_baseRow;
        m_baseColumn = baseInfo.m_baseColumn;
        m_baseMineNum = baseInfo.m_baseMineNum;
        m_baseLevelTime = baseInfo.m_baseLevelTime;
        m_baseAddScore = baseInfo.m_baseScore;
        m_baseDeduction = baseInfo.m_baseDeduction;
        m_bounceTime = baseInfo.m_bounceTime;
        m_baseComboBounce = baseInfo.m_baseComboBounce;
        m_minCombo = baseInfo.m_minCombo;
        m_adTime = baseInfo.m_adTime;
        m_mineBounce = baseInfo.m_mineBounce;
        m_markMineBounce = baseInfo.m_markMineBounce;
        m_addMine = baseInfo.m_addMine;
        m_baseLife = baseInfo.m_baseLife;
        m_baseLevel = baseInfo.m_baseLevel;
        m_baseTotalScore = baseInfo.m_baseTotalScore;
        m_baseMineRatio = baseInfo.m_baseMineRatio;
        m_ComboTimeLimit = baseInfo.m_comboTimeLimit;
    }
    /// <summary>
    /// 获取了复活机会
    /// </summary>
    /// <param name="evt"></param>
    /// <returns></returns>
    private bool OnEventBattleRevival(IEvent evt) {
        // A time-out revival grants m_adTime seconds as the fresh level time and refills lives.
        // The tip shows the same amount.
        if (m_failedReason == FailedReason.TimeUp) {
            LevelTime = m_adTime;
            m_lifes = m_baseLife;
            m_uiBattle.PlayAddTimeTips(m_adTime);
            m_uiBattle.OnRevive(m_lifes, false);

            m_gameRecord.AfterWatchingAd(LevelRecord.LevelAdReason.TimeUp);
        }
        else if (m_failedReason == FailedReason.TriggerMine) {
            // A mine revival keeps the clock and refills lives. Unlike the time-out branch, it
            // notifies the Failed state object directly through OnAddTimeFinished.
            m_lifes = m_baseLife;
            m_uiBattle.OnRevive(m_lifes, false);
            // The cast expects the state system to hold a LevelFailedState for Failed; any other
            // type throws InvalidCastException.
            LevelFailedState failed = (LevelFailedState)LevelBattleStateSys.Instance.GetBattleState(BattleStateID.Failed);
            failed.OnAddTimeFinished();

            m_gameRecord.AfterWatchingAd(LevelRecord.LevelAdReason.TriggerMine);
        }
        // MissionBegin is also called from CreateNewGame, so one level can report several begins
        // when revived.
        UpdateSuccessCondition();
        string label = string.Format("level_{0}", m_curLevel);
        UnitySingleton<GameDataManager>.Instance.MissionBegin(label);   //统计游戏开始数
        
        return false;
    }
    /// <summary>
    /// 获取更多时间
    /// </summary>
    /// <param name="evt"></param>
    /// <returns></returns>
    private bool OnEventGetMoreTime(IEvent evt) {
        // Only sets a flag. The extra time is applied at the next SetLevelTime, which runs when
        // the next map is created.
        Debugger.LogDebug("[kove] OnEventGetMoreTime");
        m_gameRecord.AfterWatchingAd(LevelRecord.LevelAdReason.GetMoreTime);
        m_moreTimeBounce = true;
        return false;
    }
    /// <summary>
    /// combo重置
    /// </summary>
    private void ResetCombo() {
        m_isCombo = false;
        m_combo = 0;
        m_comboTime = 0;
        m_uiBattle.UpdateCombo(m_combo);
    }
    /// <summary>
    /// 读取关卡数据
    /// </summary>
    /// <param name="levelID"></param>
    /// <returns></returns>
    private MineMapData LoadLevelData(int levelID) {
        // Looks up m_curLevel; levelID is used only in the log, and CreateNewGame passes
        // m_curLevel, so the two agree. Returns null when the table has no entry or loading
        // throws. A found entry replaces m_baseLevelTime even if the load then fails.
        Debugger.LogDebug("[kove] 加载普通模式地图 Level {0}", levelID);
        MineMapData mapData = null;
        if (DICT_LEVELS.Para.TryGetValue(m_curLevel, out LEVELS_DATA levelData)) {
            m_baseLevelTime = levelData.LEVEL_TIME;
            try {
                mapData = DataLoaderCommon.Load<MineMapData>("Levels/", levelData.BYTES);
                // The mine count comes from the table and overrides the loaded map's value.
                mapData.Mines = levelData.MINE_COUNT;
            } catch (System.Exception e) {
                Debugger.LogError($"文件名:{levelData.BYTES}  错误信息:{e.Message}  堆栈信息:{e.StackTrace}");
            }
        }
        return mapData;
    }

    private MineMapData LoadDifficultyLevelData(int levelID) {
        // Same flow as LoadLevelData, but reads the difficult-mode table.
        Debugger.LogDebug("[kove] 加载困难模式地图\tLevel {0}", levelID);
        MineMapData mapData = null;
        if (DICT_LEVELS_DIFFICULTY.Para.TryGetValue(m_curLevel, out LEVELS_DIFFICULTY_DATA levelData)) {
            m_baseLevelTime = levelData.LEVEL_TIME;
            try {
                mapData = DataLoaderCommon.Load<MineMapData>("Levels/", levelData.BYTES);
                mapData.Mines = levelData.MINE_COUNT;
            } catch (System.Exception e) {
                Debugger.LogError($"文件名:{levelData.BYTES}  错误信息:{e.Message}  堆栈信息:{e.StackTrace}");
            }
        }
        return mapData;
    }
    /// <summary>
    /// 生成新的关卡
    /// </summary>
    public void CreateNewGame() {
        //mapData数据方式赋值, key 根据游戏类型固定
        m_mapData = null;
        m_actionData = new BattleActionData();
        // The level advances before loading. After a reset m_curLevel equals m_baseLevel, so the
        // first map is m_baseLevel + 1; the next-level handler leaves m_curLevel alone and this
        // increment moves it on.
        m_curLevel++;
        // Not playing until the Play state calls SetPlaying.
        m_isPlaying = false;
        m_isNewLevel = true;
        m_isPlayedAudioInRow = new List<int>();
        m_uiBattle.ResetBackground();

        if (m_gameType == GameType.Level) {
            m_mapData = LoadLevelData(m_curLevel);
        } else if (m_gameType == GameType.Difficult) {
            m_mapData = LoadDifficultyLevelData(m_curLevel);
        }

        // The board is built first, because the record needs its enabled cell count and
        // SetLevelTime reads LeftMineCount from it.
        m_uiBorad.CreateNewGame(m_mapData, m_gameType);
        m_gameRecord.OnNewLevel(m_mapData.GetEnableElementCount(), m_curLevel, m_mapData.Mines);

        // The win flag is computed on the new board, the combo is cleared, and then the time is
        // set. SetLevelTime also chooses between showing the bonus tip and notifying the Ready
        // state.
        UpdateSuccessCondition();
        ResetCombo();
        SetLevelTime();
        m_uiGameInfo.UpdateCoins(m_gameRecord.TotalCoins, false);

        string label = string.Format("level_{0}", m_curLevel);
        UnitySingleton<GameDataManager>.Instance.MissionBegin(label);   //统计游戏开始数

        // Starts the reveal by method name. Hiding the mask and the board animation happen in the
        // coroutine, after this method returns.
        StartCoroutine("PlayCreateBroadAnim");
        
    }
    /// <summary>
    /// 播放出场动画并隐藏加载屏蔽
    /// </summary>
    /// <returns></returns>
    IEnumerator PlayCreateBroadAnim() {
        // Waits for the next fixed-update point, so the mask hides and the animation starts only
        // after the new board and record setup above have finished.
        yield return new WaitForFixedUpdate();
        m_uiBattle.HideLoadingMask();
        m_uiBorad.PlayCreateBroadAnim();
        UnitySingleton<AudioManager>.Instance.PlaySoundEffect(m_create_element_audio);
    }
    /// <summary>
    /// 设置关卡时间
    /// </summary>
    private void SetLevelTime() {
        // The UI receives the base time before any bonus. Example: a 60-second level with the
        // more-time flag set starts at 75, and in that case the Ready state is not notified here.
        LevelTime = m_baseLevelTime;
        m_uiGameInfo.SetLevelInfo(m_curLevel, LevelTime, m_uiBorad.LeftMineCount, TotalScore);
        if (m_moreTimeBounce) {
            LevelTime += 15f;
            m_moreTimeBounce = false;
            m_uiBattle.PlayAddTimeTips(15);

        } else {
            // Same cast rule as for Failed: the Ready state must be a LevelReadyState.
            LevelReadyState ready = (LevelReadyState)LevelBattleStateSys.Instance.GetBattleState(BattleStateID.Ready);
            ready.OnAddTimeFinished();
        }
    }
    /// <summary>
    /// 设置关卡地雷数(已废弃)
    /// </summary>
    /// <param name="row"></param>
    /// <param name="col"></param>
    private void SetMineCount(int row, int col) {
        // Example: 9 x 9 cells at ratio 0.19 gives 15.39, which the int cast truncates to 15.
        float tmpCount = row * col * m_baseMineRatio;
        Debugger.LogDebug("[kove]tmpCount = {0}", tmpCount);
        m_mineCount = (int)tmpCount;
    }
    /// <summary>
    /// 检查是否为第一次点击
    /// </summary>
    /// <param name="element">需要挖掘的地块</param>
    public void CheckFirstClick(UIElement2 element) {
        // m_isNewLevel is set again only in CreateNewGame, so the board's first-cell check runs
        // once per level.
        if (m_isNewLevel) {
            m_isNewLevel = false;
            //第一次点击必然安全
            m_uiBorad.CheckFirstElement(element.Row, element.Column);
        }
    }
    /// <summary>
    /// Creates the long-sound source on first use and replays it afterwards. If PlayLongSoundEffect
    /// returns null, the next call tries to create it again.
    /// </summary>
    private void PlayUncoverAudio() {
        if (m_uncover_audio) {
            if (m_uncoverAudio == null) {
                m_uncoverAudio = UnitySingleton<AudioManager>.Instance.PlayLongSoundEffect(m_uncover_audio);
            } else {
                m_uncoverAudio.Play();
            }
        }
    }
    /// <summary>
    /// 当前方块翻开后
    /// </summary>
    /// <param name="element"></param>
    public void UncoverElement(UIElement2 element) {
        // Called for a direct uncover and again from QuickUncover. Each call counts as one true
        // click and one combo step.
        m_uncoverCount++;
        PlayUncoverAudio();
        UpdateTrueClickCount();
        //combo次数+1
        m_isCombo = true;
        // The combo grows before scoring, so the first uncover of a chain multiplies by 1 and the
        // second by 2.
        m_combo++;
        m_comboTime = 0;
        m_uiBattle.UpdateCombo(m_combo);
        m_gameRecord.UpdateCombo(m_combo);

        //找到和当前方块相连的包括当前方块在内的所有安全方块
        List<UIElement2> safeElements = new List<UIElement2>();
        // The fill only collects cells to count them. The board opens the neighbours itself
        // through OnElementVisited.
        FindAllSafeElementAroundElement(element, safeElements);

        //本次共翻了多少个方块 x 基础分 x Combo = 当前方块总分数
        int score = safeElements.Count * m_baseAddScore * m_combo;
        m_gameRecord.AddScore(score);

        m_uiGameInfo.AddScore(score, TotalScore);

        //成绩记录添加连接数据
        UpdateAutoUncover(safeElements.Count);
    }
    /// <summary>
    /// 递归查找所有连接方块(当前方块添加到list中，若无雷且没有被翻开/标记，则以周边方块为参数继续递归)
    /// </summary>
    /// <param name="element"></param>
    /// <param name="elements"></param>
    private void FindAllSafeElementAroundElement(UIElement2 element, List<UIElement2> elements) {
        // The Contains check keeps each cell once and stops cycles between neighbours. Expansion
        // happens only from cells with NearMineCount 0, so numbered border cells are counted but
        // not expanded.
        if (!elements.Contains(element)) {
            elements.Add(element);
            if (element.NearMineCount == 0) {
                List<UIElement2> nearElements = m_uiBorad.GetNearElements(element);
                foreach (UIElement2 nearElement in nearElements) {
                    // Marked, already visited and IsEmpty cells are skipped, so flags bound the
                    // region and earlier openings are not scored twice.
                    if (!nearElement.IsMarked() && !nearElement.IsVisited() && !nearElement.IsEmpty()) {
                        FindAllSafeElementAroundElement(nearElement, elements);
                    }
                }
            }
        }
    }
    /// <summary>
    /// 快速挖开，当周围格已插旗数量等于 数字 时（不是数字小于等于），同时翻开所有没有被插旗的方块
    /// 需求为周围旗帜等于数字，且未插旗足够多即可触发快速挖开
    /// </summary>
    /// <param name="element"></param>
    public void QuickUncover(UIElement2 element) {
        // Exploded mines count the same as flags toward the neighbour number.
        List<UIElement2> nearElements = m_uiBorad.GetNearElements(element);
        int count = 0;
        foreach (UIElement2 nearElement in nearElements) {
            if (nearElement.IsMarked() || nearElement.isTriggered) {
                count++;
            }
        }
        // Equality only. Example: on a 2 with one flag and one exploded mine, count is 2 and every
        // Normal neighbour opens, even if the flag is on a safe cell. Any other count makes all
        // neighbours flash.
        if (count == element.NearMineCount) {
            //未被翻开的周围方块都翻开(允许插错，游戏结束)
            bool needTrigger = false;
            foreach (UIElement2 nearElement in nearElements) {
                if (nearElement.State == ElementState.Normal) {
                    nearElement.OnQuickUncover();
                    needTrigger = true;
                }
            }
            // Sound, combo and score happen only if some cell opened. UncoverElement gets the
            // centre cell, so the scoring fill starts there.
            if (needTrigger) {
                PlayUncoverAudio();
                UncoverElement(element);
            }
        } else {
            //旗帜数量不够，提示有几个地雷没找到
            foreach (UIElement2 nearElement in nearElements) {
                nearElement.Flashing();
            }
        }
    }

    /// <summary>
    /// 当前方块被翻开后
    /// </summary>
    /// <param name="element"></param>
    public void OnElementVisited(UIElement2 element) {
        // Board callback after a cell opens. It logs the number shown, starts the flying-score
        // effect and rechecks the win.
        int number = element.NearMineCount;
        m_gameRecord.UpdateNumberShowCount(number);

        m_uiBattle.PlayUncoverFlyScores(element);

        //每次翻开格子需要检查是否满足过关条件
        UpdateSuccessCondition();

        // A zero asks the board to open the surrounding cells.
        if (number == 0) {
            m_uiBorad.UncoverNearElement(element);
        }
    }
    /// <summary>
    /// 方块标记状态改变
    /// </summary>
    public void OnMarkElement() {
        // A mark can complete the board's win condition, so the flag is recomputed after each mark
        // change.
        if (m_mark_audio) {
            UnitySingleton<AudioManager>.Instance.PlaySoundEffect(m_mark_audio);
        }
        UpdateSuccessCondition();
    }
    /// <summary>
    /// 踩雷
    /// </summary>
    /// <param name="element"></param>
    public void MineTrigger(UIElement2 element) {
        //停止连击.
        ResetCombo();
        Debugger.Log("[kove] 踩雷前总分数 {0}", TotalScore);
        // Example: with 10 mines, 7 still counted as left and a base deduction of 5, the hit costs
        // 5 x (10 - 7) = 15.
        int deductionScore = m_baseDeduction * (m_mapData.Mines - m_uiBorad.LeftMineCount);
        m_gameRecord.AddScore(-deductionScore);
        m_gameRecord.AddExplosionTime();
        Debugger.Log("[kove] 踩雷后总分数 {0}  减分 = {1}", TotalScore, deductionScore);
        //更新文本
        m_uiBattle.OnTriggerMine(element);
        // m_lifes is assigned inside the argument; the net effect is m_lifes = max(0, m_lifes -
        // 1).
        m_lifes = Mathf.Max(0, m_lifes = m_lifes - 1);
        Debugger.LogDebug("[kove] 剩余生命值 {0}", m_lifes);
        m_uiBattle.LoseHp();
        // Reaching 0 lives sets the reason and enters Failed. Hits with lives remaining keep play
        // going.
        if (m_lifes == 0) {
            m_failedReason = FailedReason.TriggerMine;
            m_uiBattle.ShowFailedBackground();
            LevelBattleStateSys.Instance.ChangeState(BattleStateID.Failed);
        }
    }

    /// <summary>
    /// 地雷bouns
    /// </summary>
    /// <param name="isWin"></param>
    private void MineBounce(bool isWin) {
        // Example: a win with LeftMineCount 10, 4 correctly marked, m_markMineBounce 20 and
        // m_mineBounce 10 gives 4 x 20 + 6 x 10 = 140. A loss with the same board gives only 4 x
        // 20 = 80.
        int mineScore = 0;
        int mineCount = 0;
        int allMineCount = m_uiBorad.LeftMineCount;
        int markCorrectCount = m_uiBorad.MineMarkedCount;
        if (isWin) {
            mineScore = markCorrectCount * m_markMineBounce + (allMineCount - markCorrectCount) * m_mineBounce;
            mineCount = allMineCount;
        } else {
            mineScore = markCorrectCount * m_markMineBounce;
            mineCount = markCorrectCount;
        }
        m_gameRecord.SetLevelMineCount(mineCount, markCorrectCount);
        m_gameRecord.AddScore(mineScore);
        Debugger.LogDebug("[kove] 地雷结算后总积分 {0} 胜利？{1}", TotalScore, isWin);
    }
    /// <summary>
    /// 显示过关结果
    /// </summary>
    private void ShowSuccessResult() {
        // Labels come from the common label table by fixed index. The result and the record go to
        // the result UI through ShowBattleResult.
        GameResult result = new GameResult(new List<SuccessInfo> { 
            new SuccessInfo(DICT_COMMON_LABEL.Para[15].DESCRIPTION, m_curLevel.ToString(), ResultType.Level),
            new SuccessInfo(DICT_COMMON_LABEL.Para[16].DESCRIPTION, m_gameRecord.CurLevelRecord.UsedTime.ToString("F2"), ResultType.Time),
            new SuccessInfo(DICT_COMMON_LABEL.Para[55].DESCRIPTION, m_gameRecord.CurLevelRecord.MaxCombo.ToString(),  ResultType.MaxCombo),
            new SuccessInfo(TotalScore.ToString(), ResultType.TotalScore)
        });
        result.m_failedReason = m_failedReason;
        GameSystem.EventMgr.TriggerEvent(new GameEvent((int)EventName.ShowBattleResult, result, m_gameRecord));
    }
    /// <summary>
    /// 显示游戏结束面板
    /// </summary>
    private void ShowFailedResult() {
        // Shows m_curLevel - 1 as the level reached, with run totals for time and mines. The
        // uncover count travels with ShowLevelResult.
        GameResult result = new GameResult(new List<SuccessInfo> { 
            new SuccessInfo(DICT_COMMON_LABEL.Para[33].DESCRIPTION, (m_curLevel - 1).ToString(), ResultType.Level),
            new SuccessInfo(DICT_COMMON_LABEL.Para[19].DESCRIPTION, m_gameRecord.GetTotalUsedTime().ToString("F2"), ResultType.Time),
            new SuccessInfo(DICT_COMMON_LABEL.Para[20].DESCRIPTION, m_gameRecord.GetTotalMineCount().ToString(), ResultType.MineCount),
            new SuccessInfo(TotalScore.ToString(), ResultType.TotalScore)
        });
        result.m_failedReason = m_failedReason;
        GameSystem.EventMgr.TriggerEvent(new GameEvent((int)EventName.ShowLevelResult, result, m_uncoverCount));
    }
    /// <summary>
    /// 游戏结束，退出游戏
    /// </summary>
    public void ExitGame() {
        Debugger.LogDebug("[kove] 退出游戏");
        // Balance scores by isGameWin, which comes from the board, not from this reason.
        m_failedReason = FailedReason.Exit;
        LevelBattleStateSys.Instance.ChangeState(BattleStateID.Balance);
    }

    private bool EventHandler_OnCancelAdvertise(IEvent evt) {
        // Dismissing the ad gives up the revival and moves to Balance.
        LevelBattleStateSys.Instance.ChangeState(BattleStateID.Balance);
        return false;
    }
    /// <summary>
    /// 重置游戏
    /// </summary>
    private bool EventHandler_ResetGame(IEvent evt) {
        // Restores the base grid, level and lives and makes a fresh record from m_baseTotalScore.
        // It then clears the board and enters Ready, whose OnEnterReadyState handler here builds
        // the next map.
        m_curRow = m_baseRow;
        m_curColumn = m_baseColumn;
        m_mineCount = m_baseMineNum;
        m_curLevel = m_baseLevel;
        m_lifes = m_baseLife;
        SetNewGameRecord(m_baseTotalScore, m_baseLevel);
        m_uiBattle.SetHp(m_lifes);
        m_uiBattle.ShowHp(false);
        m_uiBorad.ClearUIElements();
        Debugger.LogDebug("[kove] 重新开始游戏");
        LevelBattleStateSys.Instance.ChangeState(BattleStateID.Ready);
        return false;
    }

    private bool EventHandle_NextLevel(IEvent evt) {
        //行列加减
        if (0 <= m_curColumn - m_curRow && m_curColumn - m_curRow <= 1) {
            m_curColumn++;
        } else {
            m_curRow++;
        }
        Debugger.LogDebug("[kove] 进入下一关卡");
        //重置游戏
        int baseScore = m_gameRecord.TotalScore;
        float usedTime = m_gameRecord.GetTotalUsedTime();
        int mineCount = m_gameRecord.GetTotalMineCount();
        SetNewGameRecord(baseScore, m_curLevel);
        m_gameRecord.SetBaseUsedTime(usedTime);
        m_gameRecord.SetBaseClearMineCount(mineCount);
        LevelBattleStateSys.Instance.ChangeState(BattleStateID.Ready);

        return false;
    }

    private void SetNewGameRecord(int baseScore, int baseLevel) {
        // Only place m_gameRecord is created; the base score and level seed its running totals.
        m_gameRecord = new GameRecord(m_gameType);
        m_gameRecord.SetBaseTotalScore(baseScore);
        m_gameRecord.SetBaseLevel(baseLevel);
    }
    /// <summary>
    /// 是否正在游戏中
    /// </summary>
    /// <returns></returns>
    public bool IsPlaying() {
        return m_isPlaying;
    }
    public void SetPlaying() {
        Debugger.LogDebug("[kove] Set Game Playing");
        m_uiBattle.GameStart();
        // Entering play clears the failure reason, including after a revival.
        m_isPlaying = true;
        m_failedReason = FailedReason.None;
        m_uiBattle.ResetBackground();
        m_uiGameInfo.SetGameIsPlaying(true);
    }
    public void SetPause() {
        Debugger.LogDebug("[kove] Set Game Pause");
        m_isPlaying = false;
        m_uiGameInfo.SetGameIsPlaying(false);
    }

    // 分享游戏
    private bool OnEventShareGame(IEvent evt) {
        string label = DICT_COMMON_LABEL.Para[40].DESCRIPTION;
        label = DaldanexLabelLocalization.GetTranslageText(label);
        label = string.Format(label, TotalScore);

        string shareUrl = DICT_COMMON_LABEL.Para[41].DESCRIPTION;

        return false;
    }

    // 获取复活，进行总成绩的重置，并将成绩进行上传
    private bool OnEventReviveReset(IEvent evt) {
        // Zeroes the base score and stores this level's click counts. The record is uploaded
        // before ResetGame is raised, because that handler replaces m_gameRecord.
        m_uiBattle.StopShowTimeTips();
        m_baseTotalScore = 0;
        m_gameRecord.UpdateLevelClickCount(m_actionData.m_totalClick, m_actionData.m_totalAction,
            m_actionData.m_trueClicks, m_actionData.m_autoUncover);
        SendUpdateLevelRecordReq();
        GameSystem.EventMgr.TriggerEvent(new GameEvent((int)EventName.ResetGame));

        return false;
    }

    // 获取复活，进行总成绩的重置，并将成绩进行上传
    private bool OnEventReviveExit(IEvent evt) {
        // Same save as the revive-reset handler, but raises Exit instead of ResetGame.
        m_baseTotalScore = 0;
        m_gameRecord.UpdateLevelClickCount(m_actionData.m_totalClick, m_actionData.m_totalAction,
            m_actionData.m_trueClicks, m_actionData.m_autoUncover);
        SendUpdateLevelRecordReq();
        GameSystem.EventMgr.TriggerEvent(new GameEvent((int)EventName.Exit));

        return false;
    }

    #region 每个状态的进入处理
    /// <summary>
    /// 准备阶段，创建新关卡
    /// </summary>
    public void OnEnterReadyState() {
        Debugger.LogDebug("[kove] OnEnterReadyState");
        CreateNewGame();
    }

    public void OnLeaveReadyState() {
        Debugger.LogDebug("[kove] OnLeaveReadyState");
    }

    /// <summary>
    /// 当游戏进入游戏阶段，计时开始，显示提示点击进行游玩
    /// </summary>
    public void OnEnterPlayState() {
        Debugger.LogDebug("[kove] OnEnterPlayState");
        // The countdown starts from LevelTime, which must already include any revival or bonus
        // time.
        m_leftTime = LevelTime;
        SetPlaying();
    }

    public BattleStateID OnPlayStateUpdate() {
        // Returns the next state ID. The frame that reaches 0 only clamps and reports Playing; the
        // following frame calls OnTimesUp and returns Failed.
        if (m_leftTime <= 0) {
            m_leftTime = 0;
            OnTimesUp();
            return BattleStateID.Failed;
        } else {
            m_leftTime -= Time.deltaTime;
            m_leftTime = Mathf.Max(m_leftTime, 0);
            UpdateLeftTime(m_leftTime);
        }
        return BattleStateID.Playing;
    }

    public void OnLeavePlayState() {
        SetPause();
    }

    public void OnEnterPauseState() {
        Debugger.LogDebug("[kove] OnEnterPauseState");
        SetPause();
    }

    /// <summary>
    /// 游戏失败，进入失败状态，显示失败倒计时弹出警告框(2s后关闭)，
    /// 若倒计时未结束点击屏幕则弹出关闭警告框，时间时间到则显示游戏结束面板
    /// </summary>
    public void OnEnterFailedState() {
        Debugger.LogDebug("[kove] OnEnterFailedState  Failed Reason = {0}", m_failedReason);
        // The failure reason and level go to the indicator UI and to mission analytics.
        GameSystem.EventMgr.TriggerEvent(new GameEvent((int)EventName.OnFailedReasonIndicator, m_failedReason, m_curLevel));
        string label = string.Format("level_{0}", m_curLevel);
        UnitySingleton<GameDataManager>.Instance.MissionFailed(label, m_failedReason.ToString());    //置顶游戏失败原因
    }

    /// <summary>
    /// 游戏时间结束，结束总结阶段
    /// </summary>
    public void OnEnterBalanceState() {
        Debugger.LogDebug("[kove] OnEnterBalanceState");
        // The time score and coin update apply only on a win. Mine scoring runs for a win and a
        // loss alike.
        SetPause();
        m_uiBattle.OnChangeState();
        //剩余时间奖励
        if (isGameWin) {
            UsedTimeBounce();
            m_gameRecord.UpdateCoins();
        }
        //地雷积分结算
        MineBounce(isGameWin);

        m_uiBattle.ShowClosingEffect();
    }

    public void OnLeaveBalanceState() {
    }
    /// <summary>
    /// 根据用时给予分数奖励
    /// </summary>
    private void UsedTimeBounce() {
        // The rate is reread from the client const table on each call, replacing the serialized
        // default. Example: an 8x8 map (64 cells) cleared in 32 s at rate 50 on level 3 gives (64
        // / 32) x 50 x 3 = 300.
        m_baseusedTimeScoreBounce = DICT_CLINET_CONST.Para[20].VALUE0;
        int cellCount = m_mapData.Row * m_mapData.Column;
        int usedTimeScore = (int)((cellCount / m_gameRecord.CurLevelRecord.UsedTime) * m_baseusedTimeScoreBounce * m_curLevel);
        m_gameRecord.AddScore(usedTimeScore);
    }

    /// <summary>
    /// 进入结束阶段(小局)
    /// </summary>
    public void OnEnterEndState() {
        Debugger.LogDebug("[kove] OnEnterEndState");
        SetPause();
        m_uiBattle.StopShowTimeTips();
        m_uiBattle.OnChangeState();
        //游戏结算播报
        m_gameRecord.UpdateLevelClickCount(m_actionData.m_totalClick, m_actionData.m_totalAction,
            m_actionData.m_trueClicks, m_actionData.m_autoUncover);
        if (isGameWin) {
            OnWinGame();
        } else {
            OnLoseGame();
        }
        SendUpdateLevelRecordReq();
    }
    /// <summary>
    /// 过关
    /// </summary>
    private void OnWinGame() {
        ShowSuccessResult();
        // A later reset continues after the level just won.
        m_baseLevel = m_curLevel;
        if (m_win_audio) {
            UnitySingleton<AudioManager>.Instance.PlaySoundEffect(m_win_audio);
        }
        string label = string.Format("level_{0}", m_curLevel);
        UnitySingleton<GameDataManager>.Instance.MissionCompleted(label);   //统计游戏完成数
    }
    /// <summary>
    /// 失败(游戏结束)
    /// </summary>
    private void OnLoseGame() {
        ShowFailedResult();
        if (m_fail_audio) {
            UnitySingleton<AudioManager>.Instance.PlaySoundEffect(m_fail_audio);
        }
        // The next reset starts from a score of 0.
        m_baseTotalScore = 0;
        string label = string.Format("level_{0}", m_curLevel);
        UnitySingleton<GameDataManager>.Instance.MissionFailed(label, m_failedReason.ToString());    //统计游戏失败数(失败原因)
    }

    public void ShowAllMines() {
        m_uiBattle.ShowAllMines(isGameWin);
    }

    public void ShowMineBounce() {
        Debugger.LogDebug("[kove] OnShowMineBounce()  Fail Reason = {0}", m_failedReason);
        // The first argument is true only when no failure reason was set.
        m_uiBattle.ShowMineBounce(m_failedReason == FailedReason.None, TotalScore);
    }

    public void OnLeaveEndState() {
    }

    #endregion

    /// <summary>
    /// Adds the time spent since the previous call, then stores leftTime in LevelTime. Example:
    /// LevelTime 30 and leftTime 29.98 add 0.02 s to the record.
    /// </summary>
    public void UpdateLeftTime(float leftTime) {
        m_uiBattle.UpdateLeftTime(leftTime);
        m_gameRecord.AddUsedTime(LevelTime - leftTime);
        LevelTime = leftTime;
    }

    public void OnTimesUp() {
        // Records time-out as the failure reason; OnPlayStateUpdate then returns Failed.
        isTimesUp = true;
        m_failedReason = FailedReason.TimeUp;
        m_uiBattle.StopShowTimeTips();
    }

    public void UpdateSuccessCondition() {
        // Refreshed after each visited cell, mark change, revival and new map, and read by
        // Balance, End and the upload.
        m_isGameWin = m_uiBorad.IsWin();
    }

    public void ChangeMode() {
        m_isMarkMode = !m_isMarkMode;
    }

    private bool OnBattleShow(IEvent evt) {
        // Each battle opens in dig mode and rereads the press-to-mark preference, which defaults
        // to on (1) when unset.
        m_isMarkMode = false;
        m_pressToMark = PlayerPrefs.GetInt("PressToMark", 1) == 1;
        m_uiBattle.ShowLoadingMask();
        return false;
    }

    public void SetMarkMode() {
        m_isMarkMode = true;
    }

    public void SetDigMode() {
        m_isMarkMode = false;
    }
    /// <summary>
    /// （在翻开一个方块后，播放撒金币的动画并添加金币）
    /// </summary>
    /// <param name="coin"></param>
    public void OnShowCoins(GameObject coin) {
        // The cell is found among the coin object's parents. A coin outside any cell does nothing,
        // and each coin flies as one unit.
        UIElement2 element = coin.GetComponentInParent<UIElement2>();
        if (element != null) {
            int currency = 1;
            m_uiBattle.FlyCoinEffect(element, currency);
        }
    }
    /// <summary>
    /// 翻开方块成功
    /// </summary>
    private void UpdateTrueClickCount() {
        m_actionData.UpdateTrueClickCount();
    }
    /// <summary>
    /// 操作次数+1
    /// </summary>
    public void UpdateTotalClick() {
        m_actionData.UpdateTotalClick();
    }
    /// <summary>
    /// 尝试次数+1
    /// </summary>
    public void UpdateTotalAction() {
        m_actionData.UpdateTotalAction();
    }
    /// <summary>
    /// 自动翻开次数
    /// </summary>
    /// <param name="count"></param>
    public void UpdateAutoUncover(int count) {
        m_actionData.UpdateAutoUncover(count);
    }

    public void PlayLeftMineAudioInRow(int row) {
        // Plays at most once per row per level, because the list is recreated in CreateNewGame.
        if (m_showMine_audio != null && !m_isPlayedAudioInRow.Contains(row)) {
            m_isPlayedAudioInRow.Add(row);
            UnitySingleton<AudioManager>.Instance.PlaySoundEffect(m_showMine_audio);
        }
    }

    private AudioSource m_showMine_as;

    public void PlayLeftMineAudio() {
        if (m_showMine_audio != null ) {
            // One source is kept and replayed. On first creation, Play is also called on the
            // returned source if it is not null.
            if (m_showMine_as == null) {
                m_showMine_as = UnitySingleton<AudioManager>.Instance.PlayLongSoundEffect(m_showMine_audio);
                if (m_showMine_as != null) m_showMine_as.Play();
            } else {
                m_showMine_as.Play();
            }
        }
    }

    public void ShowDoubleCoinsTips() {
        // With coins earned, OnEarnCoins is raised for the double-coins offer; with none, the flow
        // goes straight to End.
        if (m_gameRecord.TotalCoins > 0) {
            GameSystem.EventMgr.TriggerEvent(new GameEvent((int)EventName.OnEarnCoins, m_gameRecord));
        } else {
            LevelBattleStateSys.Instance.ChangeState(BattleStateID.End);
        }
    }

    private bool OnEventGetDoubleCoins(IEvent evt) {
        m_gameRecord.AfterWatchingAd(LevelRecord.LevelAdReason.DoubleCoins);
        // The coin display is set to twice the record's total.
        m_uiGameInfo.UpdateCoins(m_gameRecord.TotalCoins * 2, true);
        Singleton<GamePlayer>.Instance.UpdateItem(1000001, m_gameRecord.TotalCoins, "双倍金币");
        return false;
    }

    private bool OnEventCollectCoins(IEvent evt) {
        // Collecting the plain coins moves the flow to End.
        LevelBattleStateSys.Instance.ChangeState(BattleStateID.End);
        return false;
    }
    /// <summary>
    /// 播报完成调用，Board显示边框
    /// </summary>
    public void OnCreateAllElementsFinished(){
        m_uiBorad.ShowBorder();
    }
    /// <summary>
    /// （放弃游戏）
    /// </summary>
    /// <param name="evt"></param>
    /// <returns></returns>
    private bool OnExitBattle(IEvent evt) {
        return false;
    }


    public void SendUpdateLevelRecordReq() {
        // Saves only when the record allows upload. The second argument is true when the level was
        // not won.
        if (m_gameRecord.CanUploadGameRecord()) {
            GameSystem.LevelBattleSys.SaveLevelBattleGameRecord(m_gameRecord, !isGameWin);
        }
    }

    #region 关卡基础信息

    [SerializeField]
    private int m_addMine = 1;                  //广告中额外增加的地雷数

    [SerializeField]
    private int m_baseLife = 3;                 //最大生命数

    /// <summary>
    /// Read only by SetMineCount.
    /// </summary>
    [SerializeField]
    private float m_baseMineRatio = 0.19f;      //地雷比例

    #endregion
    /// <summary>
    /// Replaced from PlayerPrefs whenever the battle is shown.
    /// </summary>
    private bool m_pressToMark = true;
    [SerializeField]
    private int m_baseusedTimeScoreBounce = 50;
}
