/*
 * Picks one building ID from a building series for a high-level random card: each level below the
 * stored maximum with a positive probability from TT2Helper becomes a weighted Lottery entry.
 */
using System.Collections.Generic;
using UnityEngine;

public class HighLevelRandomCardData
{
    public int m_buildingTypeID;
    //最大等级
    private int m_maxLevel;
    private Lottery lottery;

    public HighLevelRandomCardData(int buildingTypeID, int maxLevel)
    {
        m_buildingTypeID = buildingTypeID;
        m_maxLevel = maxLevel;
    }

    public int GetRandomBuildingID()
    {
        var randomData = new List<LotteryItem>();
        var buildingIds = TT2Helper.GetBuildingIdsBySeries(m_buildingTypeID);
        var baseProbability = 0f;
        for (int i = 0; i < buildingIds.Count; i++)
        {
            var curLevel = i + 1;
            if (curLevel < m_maxLevel)
            {
                var probability = TT2Helper.GetHighLevelRandomBuildingProbability(curLevel);
                if (probability > 0)
                {
                    var lotteryData = new LotteryItem(buildingIds[i], probability);
                    randomData.Add(lotteryData);
                    if (curLevel > 2)
                        baseProbability += lotteryData.m_percent;
                }
            }
        }
        // The first entry added gets the remainder, 1 minus the summed percents of levels above 2;
        // e.g. levels 3 and 4 at 0.1 and 0.05 leave it 0.85.
        randomData[0].m_percent = 1 - baseProbability;
        lottery = new Lottery(randomData);
        var buildingID = lottery.Lotte().m_id;
        return buildingID;
    }
}
