/*
 * Builds a level time ranking from a server message. SetRankInfo copies the total player count and
 * converts each entry, except the local player's, into a LevelUseTimeRankData appended to
 * m_ranking. The other methods treat that list as ordered fastest first: GetTopUsedTime reads
 * entry 0, GetRankingNum finds where a time would fall, and GetDefendRatio turns that place into a
 * percentage.
 */
using UnityEngine;
using System.Collections.Generic;
using csproto;

public class LevelUseTimeRankData
{
    /// <summary>
    /// 玩家ID
    /// </summary>
    public string m_playerID;
    /// <summary>
    /// 名字
    /// </summary>
    public string m_playerName;
    /// <summary>
    /// 使用的时间
    /// </summary>
    public float m_usedTime;

    /// <summary>
    /// The name arrives as Base64 text of UTF-8 bytes and is decoded here. A null or empty name
    /// leaves m_playerName unset, and text that is not valid Base64 makes FromBase64String throw.
    /// </summary>
    public void FillData(CSLevelUseTimeInfo info)
    {
        this.m_playerID = info.playerID;
        if (!string.IsNullOrEmpty(info.PlayerName))
        {
            byte[] decBytes = System.Convert.FromBase64String(info.PlayerName);
            this.m_playerName = System.Text.Encoding.UTF8.GetString(decBytes);
        }
        this.m_usedTime = info.usedTime;
    }
}

/// <summary>
/// 玩家时间排行榜
/// </summary>
public class LevelUseTimeRank
{
    public int m_allPlayerCount;

    /// <summary>
    /// 其他玩家的排行数据
    /// </summary>
    public List<LevelUseTimeRankData> m_ranking;

    public LevelUseTimeRank()
    {
        m_ranking = new List<LevelUseTimeRankData>();
    }

    public void SetRankInfo(csproto.CSUseTimeRankInfo useTimeRankInfo)
    {
        // Entries are appended to whatever m_ranking already holds; the list is not cleared first.
        m_allPlayerCount = (int)useTimeRankInfo.allPlayerCount;
        foreach (var item in useTimeRankInfo.levelUseTimeDatas)
        {
            LevelUseTimeRankData rankData = new LevelUseTimeRankData();
            // The local player's entry is skipped, so m_ranking holds only other players.
            if (item.playerID != Singleton<GamePlayer>.Instance.PlayerID)
            {
                rankData.FillData(item);
                m_ranking.Add(rankData);
            }
        }

        Debugger.LogDebug("[dbg] 有{0}条记录", m_ranking.Count);
    }

    /// <summary>
    /// 获取排名第一的时间
    /// </summary>
    /// <returns></returns>
    public float GetTopUsedTime()
    {
        // Returns -1 when no other players are ranked.
        float topUsedTime = -1;
        if (m_ranking.Count > 0)
        {
            topUsedTime = m_ranking[0].m_usedTime;
        }
        return topUsedTime;
    }

    /// <summary>
    /// 当前玩家击败全部玩家的百分比
    /// </summary>
    public float GetDefendRatio(int rankingNum)
    {
        // First place returns 100 directly; any other place uses (1 - rank / total) * 100, so rank
        // 3 of 10 players gives 70.
        if (rankingNum == 1)
        {
            return 100;
        }
        float ratio = 1 - (float)rankingNum / m_allPlayerCount;
        ratio *= 100;
        return ratio;
    }

    /// <summary>
    /// 获取排名
    /// </summary>
    /// <returns></returns>
    public int GetRankingNum(float usedTime)
    {
        // Starts at the list length, so a time slower than every entry, or an empty list, ranks
        // last. With times 30, 45, 60, a time of 50 stops at index 2 and returns 3; a time of 70
        // returns 4. Equal times rank after existing entries, because only strictly greater times
        // stop the loop.
        int rankingNum = m_ranking.Count;
        for (int i = 0; i < m_ranking.Count; i++)
        {
            if (m_ranking[i].m_usedTime > usedTime)
            {
                rankingNum = i;
                break;
            }
        }
        return rankingNum + 1;
    }
}
