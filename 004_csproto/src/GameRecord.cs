/*
 * Accumulates one play session's statistics per level, on top of base values set from outside, and
 * writes them into a csproto.CSGameRecord. OnNewLevel appends a new LevelRecord and makes it
 * current. Most per-event methods forward to m_curLevelRecord, so OnNewLevel must run before them
 * or they hit a null reference. Score, mine, time and coin totals are rebuilt on every read from
 * the base value plus a sum over all level records. Negative scores go into a separate loss
 * counter that TotalScore subtracts.
 */
using System;
using System.Collections.Generic;

//通关信息记录
public class GameRecord
{
    /// <summary>
    /// Holds every level started through OnNewLevel, in start order; the last entry is the same
    /// object as m_curLevelRecord.
    /// </summary>
    private List<LevelRecord> m_levelRecords;
    public List<LevelRecord> LevelRecord
    {
        get { return m_levelRecords; }
    }

    public GameType m_gameType;
    private int m_baseTotalScore;
    public int BaseTotalScore
    {
        get { return m_baseTotalScore; }
    }

    private int m_baseLevel;
    public int BaseLevel
    {
        get { return m_baseLevel; }
    }

    private LevelRecord m_curLevelRecord;
    public LevelRecord CurLevelRecord
    {
        get { return m_curLevelRecord; }
    }

    private int m_maxCombo;
    public int MaxCombo
    {
        get { return m_maxCombo; }
    }

    /// <summary>
    /// Running sum of the absolute values of the negative scores given to AddScore. TotalScore may
    /// lower it.
    /// </summary>
    private int m_loseScore;
    public int LoseScore
    {
        get { return m_loseScore; }
    }

    /// <summary>
    /// Sums the base count and each level's SafeMineNum, the same computation as GetTotalMineCount.
    /// </summary>
    public int TotalMineCount
    {
        get 
        {
            int tMineCount = m_baseMineCount;
            foreach (LevelRecord item in m_levelRecords)
            {
                tMineCount += item.SafeMineNum;
            }
            return tMineCount; 
        }
    }

    public int TotalCoins
    {
        get
        {
            int tTotalCoins = 0;
            foreach (LevelRecord item in m_levelRecords)
            {
                tTotalCoins += item.Coins;
            }
            // The doubling applies to the sum over all levels, so levels worth 3 and 4 coins give
            // 14.
            if (m_isDoubleCoins)
            {
                tTotalCoins *= 2;
            }
            return tTotalCoins;
        }
    }

    public int TotalScore
    {
        get 
        {
            int totalScore = m_baseTotalScore;
            foreach (LevelRecord item in m_levelRecords)
            {
                totalScore += item.Score;
            }
            //容错
            if (totalScore <= m_loseScore)
            {
                m_loseScore = totalScore;
            }
            totalScore -= m_loseScore;
            return totalScore; 
        } 
    }

    /// <summary>
    /// Starts with no levels and all base values at zero; m_curLevelRecord stays null until the
    /// first OnNewLevel.
    /// </summary>
    public GameRecord(GameType gameType)
    {
        m_levelRecords = new List<LevelRecord>();
        m_maxCombo = 0;
        m_curLevelRecord = null;
        m_loseScore = 0;
        m_baseTotalScore = 0;
        m_baseLevel = 0;
        m_baseUsedTime = 0;
        m_baseMineCount = 0;
        m_gameType = gameType;
    }

    private float m_baseUsedTime;

    public void AddExplosionTime()
    {
        m_curLevelRecord.AddExplosion();
    }
    public void SetBaseTotalScore(int baseTotalScore)
    {
        m_baseTotalScore = baseTotalScore;
    }

    public void SetBaseLevel(int baseLevel)
    {
        m_baseLevel = baseLevel;
    }

    public void SetBaseUsedTime(float baseUsedTime)
    {
        m_baseUsedTime = baseUsedTime;
    }

    private int m_baseMineCount;
    public void SetBaseClearMineCount(int baseClearMineCount)
    {
        m_baseMineCount = baseClearMineCount;
    }

    public void OnNewLevel(int size, int levelID, int mineCount)
    {
        // The new record replaces the current one, while earlier levels stay in m_levelRecords and
        // still count toward the totals.
        m_curLevelRecord = new LevelRecord(levelID);
        m_curLevelRecord.Size = size;
        m_curLevelRecord.TotalMineCount = mineCount;
        m_levelRecords.Add(m_curLevelRecord);
    }
    public void UpdateCombo(int combo)
    {
        // m_maxCombo keeps the highest combo seen across all levels, while the current level
        // record receives every value.
        if (m_maxCombo < combo)
        {
            m_maxCombo = combo;
        }
        m_curLevelRecord.UpdateCombo(combo);
    }

    public void AddScore(int score)
    {
        // A score of -20 adds 20 to m_loseScore and leaves the current level untouched. A score of
        // zero takes the else branch and goes to the level record.
        if (0 > score)
        {
            m_loseScore += score = Math.Abs(score);
        }
        else
        {
            m_curLevelRecord.AddScore(score);
        }
    }

    public void AddUsedTime(float usedTime)
    {
        m_curLevelRecord.AddUsedTime(usedTime);
    }

    public void SetLevelMineCount(int mineCount, int markMineCount)
    {
        m_curLevelRecord.SetMineCount(mineCount, markMineCount);
    }

    public void FillCSInfo(csproto.CSGameRecord csGameRecord)
    {
        csproto.CSLevelRecord tRecord = null;
        // Appends one CSLevelRecord per level to csGameRecord.levelRecords and adds to any entries
        // already there without clearing them.
        foreach (LevelRecord item in m_levelRecords)
        {
            tRecord = new csproto.CSLevelRecord();
            item.FillCSInfo(tRecord);
            csGameRecord.levelRecords.Add(tRecord);
        }
        csGameRecord.baseLevel = (uint)m_baseLevel;
        csGameRecord.baseScore = (uint)m_baseTotalScore;
        // LoseScore is read directly, not through TotalScore, so the value written is whatever the
        // last TotalScore read left in place.
        csGameRecord.loseScore = (uint)LoseScore;
        csGameRecord.maxCombo = (uint)MaxCombo;
    }

    public float GetTotalUsedTime()
    {
        // Adds each level's UsedTime to the base time.
        float tTotalUsedTime = m_baseUsedTime;
        foreach (LevelRecord item in m_levelRecords)
        {
            tTotalUsedTime += item.UsedTime;
        }
        return tTotalUsedTime;
    }

    public int GetTotalMineCount()
    {
        int tMineCount = m_baseMineCount;
        foreach (LevelRecord item in m_levelRecords)
        {
            tMineCount += item.SafeMineNum;
        }
        return tMineCount;
    }

    public void AfterWatchingAd(LevelRecord.LevelAdReason reason)
    {
        m_curLevelRecord.AfterWatchingAd(reason);
    }

    public void UpdateNumberShowCount(int number)
    {
        m_curLevelRecord.UpdateNumberCount(number);
    }

    public void UpdateCoins()
    {
        m_curLevelRecord.UpdateCoins();
    }

    public bool CanUploadGameRecord()
    {
        // If TotalScore is nonzero, the || stops early and the current level is never touched.
        // Otherwise a current level must exist. The TotalScore read here can also clamp
        // m_loseScore.
        return TotalScore != 0 || m_curLevelRecord.TotalClick != 0;
    }

    public void UpdateLevelClickCount(int totalClick,int totalAction, int trueClick, List<int> autoUncovers)
    {
        m_curLevelRecord.UpdateLevelClickCount(totalClick, totalAction, trueClick, autoUncovers);
    }

    /// <summary>
    /// Once SetDoubleCoins sets it, nothing in this class clears it, so TotalCoins stays doubled
    /// for the rest of the record's life.
    /// </summary>
    private bool m_isDoubleCoins;
    public void SetDoubleCoins()
    {
        m_isDoubleCoins = true;
    }
}
