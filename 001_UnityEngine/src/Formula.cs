using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reward formulas for sign-in and lucky draw.
/// </summary>
public static class Formula
{
    public static double GetPeopleSignItemCount(int itemId)
    {
        // Briefcase items always give one.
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
            // Types other than gold and crystal give nothing.
            return 0.0;
        }
        return (double)Formula.GetPeopleSignDiamondCount(level);
    }

    private static double GetPeopleSignGoldCount(int charLevel)
    {
        double num = 0.0;
        List<int> unlockBuildingSeriesIds = TT2Helper.GetUnlockBuildingSeriesIds();
        for (int i = 0; i < unlockBuildingSeriesIds.Count; i++)
        {
            int buildingLevel1IdBySeriesId = TT2Helper.GetBuildingLevel1IdBySeriesId(unlockBuildingSeriesIds[i]);
            ObjBuildingCard normalBuildingCard = Singleton<GameSaver>.Instance.Recoder.m_buildingShop.GetNormalBuildingCard(buildingLevel1IdBySeriesId);
            if (normalBuildingCard != null)
            {
                num = Math.Max(num, normalBuildingCard.m_price.m_count);
            }
        }
        // Gold is (level+50)*level plus half the highest unlocked building price, e.g. level 10
        // and price 200 give 700.
        int num2 = (charLevel + 50) * charLevel;
        return (double)(num2 + (int)((float)num * 0.5f));
    }

    private static int GetPeopleSignDiamondCount(int charLevel)
    {
        // Returns 1 to 3; the upper bound is exclusive.
        return UnityEngine.Random.Range(1, 4);
    }

    /// <summary>
    /// Weighted draw: each past win lowers a prize's rate by 0.02 and moves weight to the special
    /// prizes.
    /// </summary>
    public static LUCKY_DRAW_DATA GetLuckyDrawReward(List<LUCKY_DRAW_DATA> luckyDrawDatas)
    {
        List<ObjLuckyDrawData> record = Singleton<GameSaver>.Instance.Recoder.m_luckyDraw.m_record;
        List<Formula.LuckyDrawRateData> list = new List<Formula.LuckyDrawRateData>();
        float num = 0f;
        float rewardNum = DICT_SERVER_CONSTANT.Para[11003].VALUE2;
        for (int i = 0; i < luckyDrawDatas.Count; i++)
        {
            Formula.LuckyDrawRateData luckyDrawRateData = new Formula.LuckyDrawRateData(luckyDrawDatas[i]);
            list.Add(luckyDrawRateData);
            ObjLuckyDrawData objLuckyDrawData = record.Find((ObjLuckyDrawData x) => x.LuckyDrawID == luckyDrawDatas[i].ID);
            if (objLuckyDrawData != null)
            {
                luckyDrawRateData.m_winningRate = luckyDrawDatas[i].WINNING_RATE - (float)objLuckyDrawData.Count * 0.02f;
                num += (float)objLuckyDrawData.Count * rewardNum;
            }
        }
        List<Formula.LuckyDrawRateData> list2 = list.FindAll((Formula.LuckyDrawRateData x) => x.isSpecial);
        // With no special prizes this divides by zero, but the loop below is then empty.
        float num2 = num / (float)list2.Count;
        foreach (Formula.LuckyDrawRateData luckyDrawRateData2 in list2)
        {
            luckyDrawRateData2.m_winningRate += num2;
        }
        List<LUCKY_DRAW_DATA> list3 = new List<LUCKY_DRAW_DATA>();
        for (int j = 0; j < list.Count; j++)
        {
            // Rate times 1000 gives ticket count, e.g. 0.05 gives 50 entries; rates at or below
            // zero give none.
            int num3 = (int)(list[j].m_winningRate * 1000f);
            for (int k = 0; k < num3; k++)
            {
                list3.Add(list[j].m_data);
            }
        }
        int index = UnityEngine.Random.Range(0, list3.Count);
        return list3[index];
    }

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
