/*
 * Runs the in-battle info panel: it subscribes to battle events to show or hide itself and to
 * record the game type, and it passes level, mine count, time, score, combo and coin values to
 * their widgets. The recorded game type picks which stored high score is displayed and compared
 * against the running total. A new-record badge plays its tweens the first time the total passes
 * that score and is hidden again whenever the total is not above it.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIGameInfo : UIBase
{
    public DaldanexLabel m_level;
    public DaldanexLabel m_levelMineNum;
    public UICombo m_uiCombo;
    public UIScore m_uiScore;
    public UILeftTime m_uiLeftTime;
    public DaldanexLabel m_highScoreLabel;
    public TweenAlpha m_tweenAlpha;
    public TweenPosition m_tweenPosition;
    public GameObject m_newRecordObj;
    public UICoins m_uiCoins;
    private List<UITweener> m_newRecordTweens;
    private bool m_playedRecordTweens;
    private GameType m_gameType;
    protected override SysEventData[] GetUIEventMap()
    {
        // Entering a difficulty battle only records the type, while normal and unlimited entries
        // also show the panel; level entry and resume show it, and exit and pause hide it.
        return new SysEventData[]{
            new SysEventData(EventType.EnterDifficultyBattle, OnEnterDifficulty),
            new SysEventData(EventType.EnterNormalBattle, OnEnterNormal),
            new SysEventData(EventType.EnterUnlimitBattle, OnEnterUnlimit),
            new SysEventData(EventType.EnterLevelBattle, Show),
            new SysEventData(EventType.ExitBattle, Hide),
            new SysEventData(EventType.ResumeBattle, Show),
            new SysEventData(EventType.PauseBattle, Hide)
        };
    }
    protected override void OnAwaked()
    {
        // The panel starts hidden until one of the mapped events shows it.
        Hide(null);
    }
    protected override void OnShowed(IEvent evt)
    {
        // The high score label is refreshed on every show, using the game type recorded last.
        UpdateHighestScore();
        m_tweenAlpha.PlayForward();
        m_tweenPosition.PlayForward();
    }
    protected override void OnHided(IEvent evt)
    {
        // Clearing the latch lets the badge play again after the next show if the record is
        // beaten.
        m_playedRecordTweens = false;
        if (m_newRecordTweens != null)
        {
            foreach (UITweener t in m_newRecordTweens)
            {
                t.ResetToBeginning();
            }
        }
        m_newRecordObj.gameObject.SetActive(false);
        m_tweenAlpha.ResetToBeginning();
        m_tweenPosition.ResetToBeginning();
    }

    bool OnEnterDifficulty(IEvent evt)
    {
        m_gameType = GameType.Difficulty;
        return false;
    }
    bool OnEnterNormal(IEvent evt)
    {

        m_gameType = GameType.Normal;
        Show(null);
        return false;
    }
    bool OnEnterUnlimit(IEvent evt)
    {
        m_gameType = GameType.NoTimeLimit;
        Show(null);
        return false;
    }
    /// <summary>
    /// Same as SetLevelInfo, but the time widget is left untouched.
    /// </summary>
    public void SetLevelInfoWithoutTime(int level,int mineNum, int totalScore)
    {
        m_level.Text = level.ToString();
        UpdateMineNum(mineNum);
        m_uiScore.ResetScore();
        // The score is reset and set with no effect, so no record check runs while level info
        // loads; the combo starts at 0.
        SetScore(totalScore, false);
        UpdateCombo(0);
    }
    public void SetLevelInfo(int level, float levelTime, int mineNum, int totalScore)
    {
        m_level.Text = level.ToString();
        UpdateLeftTime(levelTime);
        UpdateMineNum(mineNum);
        m_uiScore.ResetScore();
        SetScore(totalScore, false);
        UpdateCombo(0);
    }
    public void UpdateCoins(int totalCoins, bool playEffect = false)
    {
        m_uiCoins.UpdateCoins(totalCoins, playEffect);
    }
    public void AddCoins(int addCoinCount)
    {
        m_uiCoins.AddCoins(addCoinCount);
    }
    public void UpdateLeftTime(float leftTime)
    {
        m_uiLeftTime.UpdateLeftTime(leftTime);
    }
    public void AddScore(int addScore, int totalScore)
    {
        // The record check uses the new total before the score widget animates.
        ShowNewRecord(totalScore);
        m_uiScore.AddScore(addScore, totalScore);
    }
    //惩罚分数
    public void LoseScore(int totalScore)
    {
        // Only the score widget changes; no record check runs, so a badge that is already showing
        // stays up.
        m_uiScore.LoseScore(totalScore);
    }
    public void SetScore(int totalScore, bool playEffect)
    {
        if (playEffect)
        {
            ShowNewRecord(totalScore);
        }
        m_uiScore.SetScore(totalScore, playEffect);

    }
    private void ShowNewRecord(int totalScore)
    {
        int highestScore = 0;
        // Game types outside these three cases compare against 0.
        switch (m_gameType)
        {
            case GameType.NoTimeLimit:
                highestScore = GamePlayer.Instance.HighScoreInNormalBattle;
                break;
            case GameType.Normal:
                highestScore = GamePlayer.Instance.PlayerObj.BattleObj.LevelBattleHighestScore;
                break;
            case GameType.Difficulty:
                highestScore = GamePlayer.Instance.PlayerObj.BattleObj.BestScoreInDifficulty;
                break;
        }
        // The test is strictly greater, so equalling the record does not count. With a record of
        // 500, a total of 480 hides the badge, 520 plays it, and a later 600 keeps it showing
        // without replaying it.
        if (totalScore > highestScore)
        {
            Debugger.LogDebug("[devA] 打破历史记录");
            if (!m_playedRecordTweens)
            {
                // Child tweens are collected once and reused for later records.
                if (m_newRecordTweens == null)
                {
                    m_newRecordTweens = new List<UITweener>();
                    m_newRecordTweens.AddRange(m_newRecordObj.GetComponentsInChildren<UITweener>());
                }
                foreach (UITweener t in m_newRecordTweens)
                {
                    t.ResetToBeginning();
                    t.PlayForward();
                }
                m_newRecordObj.gameObject.SetActive(true);
                m_playedRecordTweens = true;
            }
        }
        else
        {
            m_newRecordObj.gameObject.SetActive(false);
            m_playedRecordTweens = false;
        }
    }
    public void UpdateHighestScore()
    {
        int highestScore = 0;
        switch (m_gameType)
        {
            case GameType.NoTimeLimit:
                highestScore = GamePlayer.Instance.HighScoreInNormalBattle;
                break;
            case GameType.Normal:
                highestScore = GamePlayer.Instance.PlayerObj.BattleObj.LevelBattleHighestScore;
                break;
            case GameType.Difficulty:
                highestScore = GamePlayer.Instance.PlayerObj.BattleObj.BestScoreInDifficulty;
                break;
        }
        m_highScoreLabel.Text = highestScore.ToString();
    }
    public void UpdateMineNum(int mineNum)
    {
        m_levelMineNum.Text = mineNum.ToString();
    }
    public void UpdateCombo(int combo)
    {
        m_uiCombo.UpdateCombo(combo);
    }
    public void UpdateComboLeftTime(float totalTime, float curTime)
    {
        m_uiCombo.UpdateComboLeftTime(totalTime, curTime);
    }
    public void PlayAddTimeEffect()
    {
        m_uiLeftTime.PlayAddTimeTween();
    }
    public void SetGameIsPlaying(bool isPlaying)
    {
        m_uiLeftTime.SetGameIsPlaying(isPlaying);
    }
}
