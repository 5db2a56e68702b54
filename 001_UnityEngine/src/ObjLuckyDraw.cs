/*
 * Tracks the daily draw allowance, the draws used today, and a cooldown counted in seconds against
 * timestamps. OnEnterGame loads the allowance and cooldown length from server constants and pulls
 * the session start and last exit timestamps from the saved record. It then ages the cooldown.
 * OnLuckyDraw spends a draw and restarts the cooldown, and a draw is allowed only while draws
 * remain and the cooldown has reached zero. The draw record counts draws per table id and is
 * emptied by any entry marked SPECIAL 1.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 抽奖池子管理器
/// </summary>
[Serializable]
public class ObjLuckyDraw : ISaveData
{
    /// <summary>
    /// 每日抽奖总次数(随着游戏内容的变化而增长)
    /// </summary>
    private int m_dailyLuckyDrawCount;

    /// <summary>
    /// 抽奖CD
    /// </summary>
    private int m_luckyDrawCD;

    /// <summary>
    /// 抽取次数计数器
    /// </summary>
    public int m_luckyDrawCount;

    /// <summary>
    /// 记录Online上次倒数计时的时间
    /// </summary>
    public int m_lastUpdateOnlineTime;

    /// <summary>
    /// Online倒数计时
    /// </summary>
    public int m_remainOnlineTime;

    /// <summary>
    /// 记录开始游戏的时间
    /// </summary>
    private int m_startGameTime;

    /// <summary>
    /// 玩家上一次退出游戏的时间
    /// </summary>
    private int m_lastExitGameTime;

    /// <summary>
    /// 抽卡记录
    /// </summary>
    public List<ObjLuckyDrawData> m_record = new List<ObjLuckyDrawData>();

    #region save
    private void DailyReset()
    {
        // A new day renews the day's draws and clears the ad cooldown.
        m_luckyDrawCount = 0;
        m_remainOnlineTime = 0;
    }
    #endregion

    #region get
    /// <summary>
    /// 获取页面剩余可以使用的幸运抽奖
    /// </summary>
    public int GetRemainLuckyDrawCount()
    {
        // Clamped at both ends: an allowance of 5 with 7 used gives 0, not -2.
        return Mathf.Clamp(m_dailyLuckyDrawCount - m_luckyDrawCount, 0, m_dailyLuckyDrawCount);
    }

    /// <summary>
    /// 检查是否可以使用幸运抽奖
    /// </summary>
    public bool CanUse()
    {
        return GetRemainLuckyDrawCount() > 0 && m_remainOnlineTime <= 0;
    }
    #endregion

    /// <summary>
    /// 根据离线和在线时长来判断是否需要更新倒计时时间
    /// </summary>
    public void UpdateRemainTimeToGetNewLuckyDraw()
    {
        if (GetRemainLuckyDrawCount() <= 0)
        {
            m_remainOnlineTime = 0;
            return;
        }

        // Only a running cooldown needs aging; at zero there is nothing to subtract.
        if (m_remainOnlineTime > 0)//mRemainOnlineTime可能初始化为0;
        {
            int currentTimestamp = TimeHelper.GetTimeStamp();
            //1.玩家是第一次创建存档游戏时间>m_lastExitGameTime,m_lastUpdateOnlineTime为初始化的时间戳,都为0
            if (m_lastUpdateOnlineTime >= m_startGameTime)
            {
                //上一次抽奖时间和这一次抽奖间隔的时间
                int interval = currentTimestamp - m_lastUpdateOnlineTime;
                // The last update happened in this session, so all wall time since then counts:
                // 300 left, updated 120 seconds ago, leaves 180.
                m_remainOnlineTime -= interval;
            }
            else//玩家游戏时间<m_lastExitGameTime
            {
                //退出游戏的时间-上次抽奖的时间(这个时间间隔必然抽奖CD>退出游戏的时间)
                int interval1 = m_lastExitGameTime - m_lastUpdateOnlineTime;
                int interval2 = currentTimestamp - m_startGameTime;
                // The last update was in an earlier session, so this counts the time from that
                // update to the exit plus the time since this session started. The gap between
                // exit and restart is left out. Example: 300 left, 100 seconds before exit and 50
                // since start leaves 150.
                m_remainOnlineTime -= (interval1 + interval2);
            }
            // Moving the reference point stops the next call from subtracting the same interval
            // again.
            m_lastUpdateOnlineTime = currentTimestamp;
            if (m_remainOnlineTime <= 0)
            {
                m_remainOnlineTime = 0;
            }
        }
    }

    /// <summary>
    /// 使用乾坤袋(与是否钻石抽奖无关,重置Online倒计时时间为m_luckyDrawCD,抽取次数计数器递增)
    /// </summary>
    public void OnLuckyDraw()
    {
        m_luckyDrawCount++;
        // Restarting the cooldown here and stamping the time lets
        // UpdateRemainTimeToGetNewLuckyDraw age it from this moment.
        m_remainOnlineTime = m_luckyDrawCD;
        m_lastUpdateOnlineTime = TimeHelper.GetTimeStamp();
        GameSystem.EventMgr.TriggerEvent(new GameEvent(EEventType.ChangeLuckyDrawTime));
    }

    /// <summary>
    /// 乾坤袋抽取记录
    /// </summary>
    public void UpdateLuckyDrawRecord(int luckyDrawID)
    {
        LUCKY_DRAW_DATA data = null;
        if (DICT_LUCKY_DRAW.Para.TryGetValue(luckyDrawID, out data))
        {
            // A SPECIAL row empties the history instead of being recorded itself.
            if (data.SPECIAL == 1)
            {
                //刷新
                m_record.Clear();
                return;
            }
            ObjLuckyDrawData luckyDrawData = FindLuckyDrawRecord(luckyDrawID);
            if (luckyDrawData != null)
            {
                luckyDrawData.AddLuckyDrawDataCount();
            }
            else
            {
                luckyDrawData = new ObjLuckyDrawData(luckyDrawID);
                m_record.Add(luckyDrawData);
            }
        }
    }

    public ObjLuckyDrawData FindLuckyDrawRecord(int luckDrawID)
    {
        return m_record.Find(x => x.LuckyDrawID == luckDrawID);
    }

    #region ISaveData
    public void OnFirstEnterGame()
    {
        DailyReset();
    }

    public void OnMorrowEnterGame()
    {
        DailyReset();
    }

    /// <summary>
    /// 初始化常量和倒数计时
    /// </summary>
    /// <param name="offlineTime"></param>
    public void OnEnterGame(int offlineTime)
    {
        m_dailyLuckyDrawCount = DICT_SERVER_CONSTANT.Para[11001].VALUE1;
        m_luckyDrawCD = DICT_SERVER_CONSTANT.Para[11002].VALUE1;
        m_startGameTime = Singleton<GameSaver>.Instance.Recoder.m_time.m_startGameTimeStamp;
        m_lastExitGameTime = Singleton<GameSaver>.Instance.Recoder.m_time.m_exitGameTimeStamp;
        // Must follow the timestamp loads above, since the aging branches read m_startGameTime and
        // m_lastExitGameTime.
        UpdateRemainTimeToGetNewLuckyDraw();//初始化获取运抽奖倒数计时
    }
    #endregion
}

/// <summary>
/// 乾坤袋抽取记录
/// </summary>
[Serializable]
public class ObjLuckyDrawData
{
    public int LuckyDrawID;
    public int Count;
    public ObjLuckyDrawData()
    {
        LuckyDrawID = 0;
        Count = 0;
    }

    public ObjLuckyDrawData(int luckDrawID)
    {
        LuckyDrawID = luckDrawID;
        Count = 1;
    }

    public void AddLuckyDrawDataCount()
    {
        Count++;
    }
}
