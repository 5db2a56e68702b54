using System;
using System.Collections.Generic;

/// <summary>
/// The minesweeper's part of the player record (GamePlayer.PlayerObj): battle progress, the 7-day
/// sign-in, head icons; items go to the player's bag (Bag). A save from before these parts gets them on first use.
/// </summary>
public partial class ObjPlayer
{
    ObjBattle m_battle;
    ObjSign m_sign;
    List<ObjHeadIcon> m_headIcons;
    int m_mainHeadIcon;

    public ObjBattle BattleObj
    {
        get { return m_battle ?? (m_battle = new ObjBattle()); }
    }

    public ObjSign Sign
    {
        get { return m_sign ?? (m_sign = new ObjSign()); }
    }

    /// <summary>
    /// The head icon in use (HEAD_ICONS id); it marks the flagged cells.
    /// </summary>
    public int MainHeadIcon
    {
        get { return m_mainHeadIcon; }
        set { m_mainHeadIcon = value; }
    }

    /// <summary>
    /// Adds count of the item (coins 1000001, a GAME_ITEM) to the player's bag, where FindItemInBag reads it.
    /// </summary>
    public void UpdateItem(int id, int count, int isNew = 0)
    {
        ObjItem item = Bag.AddNormalItem(id);
        item.SetCount(item.Count + count);
    }

    public void UpdateHeadIcon(int id, int status, int adCount)
    {
        if (m_headIcons == null)
        {
            m_headIcons = new List<ObjHeadIcon>();
        }
        ObjHeadIcon icon = m_headIcons.Find(x => x.m_id == id);
        if (icon == null)
        {
            icon = new ObjHeadIcon { m_id = id };
            m_headIcons.Add(icon);
        }
        icon.m_status = status;
        icon.m_adCount = adCount;
    }

    public int GetLastPassLevelInLevelBattle()
    {
        return BattleObj.LevelBattleMilestone.BaseLevel;
    }
}

[Serializable]
public class ObjHeadIcon
{
    public int m_id;
    public int m_status;
    public int m_adCount;
}

/// <summary>
/// Where a run can go on from: the last level passed, the time used and the score reached there.
/// </summary>
[Serializable]
public class ObjMilestone
{
    public int BaseLevel;
    public int BaseTime;
    public int BaseScore;
}

/// <summary>
/// Battle progress: the endless mode's milestone and best record, and the level and difficulty
/// modes' milestones and best scores.
/// </summary>
[Serializable]
public class ObjBattle
{
    public ObjMilestone UnlimitMilestone = new ObjMilestone();
    public ObjMilestone LevelBattleMilestone = new ObjMilestone();
    public ObjMilestone DifficultyMilestone = new ObjMilestone();
    public int UnlimitBestScore;
    public int LevelBattleHighestScore;
    public int BestScoreInDifficulty;

    public void UpdateUnlimitBattleBestRecord(csproto.CSBestRecord bestRecord)
    {
        UnlimitBestScore = (int)bestRecord.score;
    }

    public void UpdateUnlimitMilestone(int baseLevel, int baseTime, int baseScore)
    {
        UnlimitMilestone.BaseLevel = baseLevel;
        UnlimitMilestone.BaseTime = baseTime;
        UnlimitMilestone.BaseScore = baseScore;
    }

    public void UpdateLevelBattleMinestone(int baseLevel, int baseScore)
    {
        LevelBattleMilestone.BaseLevel = baseLevel;
        LevelBattleMilestone.BaseScore = baseScore;
        LevelBattleHighestScore = Math.Max(LevelBattleHighestScore, baseScore);
    }

    public void UpdateDifficultyBattleMinestone(int baseLevel, int baseScore)
    {
        DifficultyMilestone.BaseLevel = baseLevel;
        DifficultyMilestone.BaseScore = baseScore;
        BestScoreInDifficulty = Math.Max(BestScoreInDifficulty, baseScore);
    }
}

/// <summary>
/// The 7-day sign-in: days signed so far and when the last one was (server time, seconds since
/// 1970). One sign a day.
/// </summary>
[Serializable]
public class ObjSign
{
    public int SignedDay;
    public int LastSignTime;

    public bool CanSignToday
    {
        get
        {
            return LastSignTime == 0
                || DateTimeOffset.FromUnixTimeSeconds(LastSignTime).LocalDateTime.Date != GameTime.Now.Date;
        }
    }

    public void Update(int signedDay, int lastSignTime)
    {
        SignedDay = signedDay;
        LastSignTime = lastSignTime;
    }
}
