/*
 * Game formulas: the reward amount for a people sign item by item type and player level, and a
 * weighted lucky draw that moves odds from prizes already won toward special ones.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Formula
{
    /// <summary>
    /// Briefcases give 1, gold uses the level formula, crystal gives 1–3, and any other item gives
    /// 0.
    /// </summary>
    public static double GetPeopleSignItemCount(int itemId)
    {
        if (TT2Helper.GetItemType(itemId) == EItemType.Briefcase)
        {
            return 1.0;
        }
        int level = Singleton<GameSaver>.Instance.Recoder.m_char.m_level;
        EItemId itemIdType = TT2Helper.GetItemIdType(itemId);
        if (itemIdType == EItemId.gold)
        {
            return Formula.GetPeopleSignGoldCount(level);
        }
        if (itemIdType != EItemId.crystal)
        {
            return 0.0;
        }
        return (double)Formula.GetPeopleSignDiamondCount(level);
    }

    private static double GetPeopleSignGoldCount(int charLevel)
    {
        double maxBuildingPrice = 0.0;
        List<int> unlockBuildingSeriesIds = TT2Helper.GetUnlockBuildingSeriesIds();
        for (int i = 0; i < unlockBuildingSeriesIds.Count; i++)
        {
            int buildingLevel1IdBySeriesId = TT2Helper.GetBuildingLevel1IdBySeriesId(unlockBuildingSeriesIds[i]);
            ObjBuildingCard normalBuildingCard = Singleton<GameSaver>.Instance.Recoder.m_buildingShop.GetNormalBuildingCard(buildingLevel1IdBySeriesId);
            if (normalBuildingCard != null)
            {
                maxBuildingPrice = Math.Max(maxBuildingPrice, normalBuildingCard.m_price.m_count);
            }
        }
        // (level + 50) × level plus half the highest level-one building price among unlocked
        // series: level 10 gives 600, and a top price of 1000 adds 500, for 1100.
        int levelGold = (charLevel + 50) * charLevel;
        return (double)(levelGold + (int)((float)maxBuildingPrice * 0.5f));
    }

    private static int GetPeopleSignDiamondCount(int charLevel)
    {
        // The integer Range excludes its maximum, so the result is 1, 2 or 3; the level is not
        // used.
        return UnityEngine.Random.Range(1, 4);
    }

    public static LUCKY_DRAW_DATA GetLuckyDrawReward(List<LUCKY_DRAW_DATA> luckyDrawDatas)
    {
        List<ObjLuckyDrawData> record = Singleton<GameSaver>.Instance.Recoder.m_luckyDraw.m_record;
        List<Formula.LuckyDrawRateData> rateDatas = new List<Formula.LuckyDrawRateData>();
        float movedRate = 0f;
        float rewardNum = DICT_SERVER_CONSTANT.Para[11003].VALUE2;
        for (int i = 0; i < luckyDrawDatas.Count; i++)
        {
            Formula.LuckyDrawRateData luckyDrawRateData = new Formula.LuckyDrawRateData(luckyDrawDatas[i]);
            rateDatas.Add(luckyDrawRateData);
            ObjLuckyDrawData objLuckyDrawData = record.Find((ObjLuckyDrawData x) => x.LuckyDrawID == luckyDrawDatas[i].ID);
            if (objLuckyDrawData != null)
            {
                // Each earlier win lowers that prize's rate by 0.02 and adds Count × rewardNum to
                // the pool shared out below.
                luckyDrawRateData.m_winningRate = luckyDrawDatas[i].WINNING_RATE - (float)objLuckyDrawData.Count * 0.02f;
                movedRate += (float)objLuckyDrawData.Count * rewardNum;
            }
        }
        List<Formula.LuckyDrawRateData> specialRateDatas = rateDatas.FindAll((Formula.LuckyDrawRateData x) => x.isSpecial);
        // The pool is split equally among special entries; with none, the loop adds nothing.
        float addedRatePerSpecial = movedRate / (float)specialRateDatas.Count;
        foreach (Formula.LuckyDrawRateData specialRateData in specialRateDatas)
        {
            specialRateData.m_winningRate += addedRatePerSpecial;
        }
        List<LUCKY_DRAW_DATA> tickets = new List<LUCKY_DRAW_DATA>();
        for (int j = 0; j < rateDatas.Count; j++)
        {
            // Each entry gets rate × 1000 tickets, truncated, e.g. 0.125 gives 125; zero or
            // negative rates give none. The draw picks uniformly among tickets.
            int ticketCount = (int)(rateDatas[j].m_winningRate * 1000f);
            for (int k = 0; k < ticketCount; k++)
            {
                tickets.Add(rateDatas[j].m_data);
            }
        }
        int index = UnityEngine.Random.Range(0, tickets.Count);
        return tickets[index];
    }

    /// <summary>
    /// Working copy of a prize's rate, so the table rows themselves are not modified.
    /// </summary>
    public class LuckyDrawRateData
    {
        public float m_winningRate;

        public LUCKY_DRAW_DATA m_data;

        public int ID
        {
            get
            {
                return this.m_data.ID;
            }
        }

        public bool isSpecial
        {
            get
            {
                return this.m_data.SPECIAL == 1;
            }
        }

        public LuckyDrawRateData(LUCKY_DRAW_DATA data)
        {
            this.m_data = data;
            this.m_winningRate = data.WINNING_RATE;
        }
    }
}
