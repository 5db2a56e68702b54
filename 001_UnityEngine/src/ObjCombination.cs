/*
 * Keeps one saved record per combination entry in DICT_PERMUTATION. Each record moves one way,
 * from locked to unlocked (flagged new), and from unclaimed to claimed reward. On first entry a
 * record is added for every table key not already present. Unlocking, singly or in a batch, raises
 * the red-point event only if some record actually changed. Claiming a reward adds the table's
 * item to the bag through GameSaver, and ObjCombinationGetRewardRes carries whether the claim
 * succeeded and which item was given, if any.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 组合亲友数据
/// </summary>
[Serializable]
public class ObjCombination : ISaveData
{
    public List<ObjCombinationData> m_datas = new List<ObjCombinationData>();

    /// <summary>
    /// 激活数
    /// </summary>
    public int CombinationCount
    {
        get
        {
            // Counts unlocked records; Unlock flips m_lock and nothing in this class sets it back.
            return m_datas.FindAll(x => x.m_lock == false).Count;
        }
    }

    #region ISaveData
    public void OnFirstEnterGame()
    {
        foreach (var item in DICT_PERMUTATION.Para)
        {
            // The existence check keeps repeated calls from duplicating records, so only ids new
            // to the table are added.
            if (m_datas.Exists(x => x.m_id == item.Key) == false)
            {
                m_datas.Add(new ObjCombinationData(item.Key));
            }
        }
    }

    public void OnMorrowEnterGame()
    {
    }

    public void OnEnterGame(int offlineSeconds)
    {
    }
    #endregion

    /// <summary>
    /// 解锁组合
    /// </summary>
    public void UnlockCombination(int key)
    {
        var data = m_datas.Find(x => x.m_id == key);
        if (data != null)
        {
            if (data.Unlock())
            {
                GameSystem.EventMgr.TriggerEvent(new GameEvent(EEventType.UpdateCombinationRedPoint));
            }
        }
    }

    /// <summary>
    /// 解锁组合(批量检测)
    /// </summary>
    public void UnlockCombination(List<int> key)
    {
        if (key == null || key.Count == 0)
        {
            return;
        }
        bool haveUnlock = false;
        foreach (var item in key)
        {
            var data = m_datas.Find(x => x.m_id == item);
            // Uses |= rather than || so every id in the list is still unlocked after the first
            // success; unknown ids count as no change.
            haveUnlock |= data != null && data.Unlock();
        }
        if (haveUnlock)
        {
            GameSystem.EventMgr.TriggerEvent(new GameEvent(EEventType.UpdateCombinationRedPoint));
        }
    }

    /// <summary>
    /// 重置所有的New
    /// </summary>
    public void HideAllNew()
    {
        foreach (var item in m_datas)
        {
            item.NotNew();
        }
    }

    /// <summary>
    /// 获取组合数据
    /// </summary>
    public ObjCombinationData GetData(int key)
    {
        return m_datas.Find(x => x.m_id == key);
    }

    /// <summary>
    /// 领取组合数据奖励
    /// </summary>
    public ObjCombinationGetRewardRes GetReward(int key)
    {
        var data = GetData(key);
        if (data != null)
        {
            var res = data.GetReward();
            ItemData itemData = null;
            if (res)
            {
                PERMUTATION_DATA permutationData = null;
                if (DICT_PERMUTATION.Para.TryGetValue(key, out permutationData))
                {
                    itemData = new ItemData(permutationData.REWARD_ID, permutationData.REWARD_COUNT);
                    Singleton<GameSaver>.Instance.AddItem(itemData);                    //将奖品加到背包里
                }
            }
            // Fires for any known key, whether or not the claim succeeded; itemData stays null
            // when the claim fails or the key has no table row.
            GameSystem.EventMgr.TriggerEvent(new GameEvent(EEventType.UpdateCombinationRewardRedPoint));
            return new ObjCombinationGetRewardRes(res, itemData);
        }
        return new ObjCombinationGetRewardRes(false, null);
    }

    /// <summary>
    /// 获得类型页见亲友拥有小红点的状态个数
    /// </summary>
    public int GetRedPointCount()
    {
        // Counts records still flagged new; HideAllNew clears them all.
        return m_datas.FindAll(x => x.m_isNew == true).Count;
    }
}

/// <summary>
/// 组合亲友背包数据
/// </summary>
[Serializable]
public class ObjCombinationData
{
    public int m_id;

    public bool m_lock = true;

    public bool m_isNew;

    public bool m_getReward;

    public ObjCombinationData()
    {

    }

    public ObjCombinationData(int id)
    {
        m_id = id;
    }

    /// <summary>
    /// Returns true only on the first call, so callers can tell a fresh unlock from a repeat.
    /// </summary>
    public bool Unlock()
    {
        if (m_lock)
        {
            m_lock = false;
            m_isNew = true;
            return true;
        }
        return false;
    }

    public void NotNew()
    {
        if (m_isNew)
        {
            m_isNew = false;
        }
    }

    public bool GetReward()
    {
        if (!m_getReward)
        {
            m_getReward = true;
            return true;
        }
        return false;
    }
}


/// <summary>
/// 组合亲友点领取奖励
/// </summary>
public class ObjCombinationGetRewardRes
{
    public bool m_res;

    public ItemData m_reward;

    public ObjCombinationGetRewardRes(bool res, ItemData reward)
    {
        m_res = res;
        m_reward = reward;
    }
}
