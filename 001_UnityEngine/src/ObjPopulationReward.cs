/*
 * Tracks rewards for reaching population milestones, spaced by a configured interval. The reward
 * for a milestone is created the first time that milestone is asked about, and it is then saved.
 * Received pays the reward and marks it taken, so it can be claimed only once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class ObjPopulationReward
{
    public List<ObjPopulationRewardData> m_rewards = new List<ObjPopulationRewardData>();

    /// <summary>
    /// This spacing starts at 10, and the constructor replaces it with constant 24002.
    /// </summary>
    private int m_populationInterval = 10;

    public ObjPopulationReward()
    {
        m_populationInterval = DICT_SERVER_CONSTANT.Para[24002].VALUE1;
    }

    public bool CanReceiveReward(int population)
    {
        // A population of zero or less never qualifies for a reward.
        if (population > 0)
        {
            var rewardData = GetRewardWithPopulation(population);
            if(rewardData == null)
            {
                // The first query for a milestone creates its reward and saves. The reward amount
                // is fixed at that moment.
                rewardData = AddReward(population);
                GameSaver.Instance.SaveToMemory();
            }
            return !rewardData.m_isReceived;
        }
        return false;
    }

    public ObjPopulationRewardData AddReward(int population)
    {
        ObjPopulationRewardData rewardData = GetRewardWithPopulation(population);
        if (rewardData == null)
        {
            //奖励流金
            double businessPrice = 0;
            foreach (var card in GameSaver.Instance.Recoder.m_buildingShop.m_objBuildingCards)
            {
                if (TT2Helper.GetBuildingType(card.m_buildingID) == EBuildingType.Factory)
                {
                    businessPrice = Math.Max(businessPrice, (double)card.m_price.m_count);
                }
            }
            int characterLevel = GameSaver.Instance.Recoder.m_char.m_level;
            // This is half the highest factory card price, plus 50 for each character level, plus
            // the level squared. For example, a price of 1000 and level 4 give 500 + 200 + 16 =
            // 716.
            double count = businessPrice * 0.5 + characterLevel * 50 + Math.Pow(characterLevel, 2);
            ItemData reward = new ItemData(220001, count);
            int maxNewPopulation = GetMaxPopulation(population);
            rewardData = new ObjPopulationRewardData(maxNewPopulation, reward);
            m_rewards.Add(rewardData);
        }
        return rewardData;
    }

    public ObjPopulationRewardData GetRewardWithPopulation(int population)
    {
        int maxNewPopulation = GetMaxPopulation(population);
        for (int i = 0; i < m_rewards.Count; i++)
        {
            if (m_rewards[i].m_population == maxNewPopulation)
            {
                return m_rewards[i];
            }
        }
        return null;
    }

    //计算每间隔populationCount人获得一次奖励
    private int GetMaxPopulation(int population)
    {
        // This gives the next multiple strictly above the population. With an interval of 10, a
        // population of 25 gives 30, and a population of 30 gives 40.
        int i = population / m_populationInterval;
        int maxNewPopulation = (i + 1) * m_populationInterval;
        return maxNewPopulation;
    }
}

[Serializable]
public class ObjPopulationRewardData
{
    public int m_population;
    public bool m_isReceived;
    public ItemData m_reward;

    public ObjPopulationRewardData()
    {
        this.m_population = 0;
        this.m_isReceived = false;
        this.m_reward = null;
    }
    public ObjPopulationRewardData(int population,ItemData reward)
    {
        this.m_population = population;
        this.m_reward = reward;
        this.m_isReceived = false;
    }

    public void Received()
    {
        // The guard means a second call grants nothing.
        if (!m_isReceived)
        {
            m_isReceived = true;
            if(m_reward != null)
            {
                GameSaver.Instance.AddItem(m_reward);
            }
        }
    }
}
