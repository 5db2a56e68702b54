/*
 * Tracks a refilling pool of random building cards. The remaining count is the table maximum minus
 * the cards used plus an extra pool. Using a card spends the extra pool first; otherwise it raises
 * m_usedCount and starts a CommonTimer cooldown. Each time the cooldown finishes, one used card is
 * returned and the timer restarts while any remain. m_startCDTime stores when the current cooldown
 * began, so OnEnterGame and OnApplicationContinue can credit the refills that elapsed while the
 * game was closed or paused. Listeners hear each tick through m_onPreTime and each refill through
 * m_onTimerFinished.
 */
using System;
using UnityEngine;

[Serializable]
public class ObjRandombuildingCardCount : ISaveData, IPauseGame
{
    /// <summary>
    /// 已经使用的卡片数量
    /// </summary>
    public int m_usedCount;
    /// <summary>
    /// 额外的随机建筑卡牌数,每天会重置
    /// </summary>
    public int m_extraCount;
    /// <summary>
    /// 最大数量
    /// </summary>
    private int m_maxCount;
    /// <summary>
    /// 额外广告次数
    /// </summary>
    private int m_extraCountByAd;
    /// <summary>
    /// 单次冷却时间
    /// </summary>
    private int m_cdTime;
    /// <summary>
    /// 开始冷却的时间戳
    /// </summary>
    public int m_startCDTime;
    /// <summary>
    /// 每次冷却时间变化时调用
    /// </summary>
    [NonSerialized]
    [System.Xml.Serialization.XmlIgnore]
    public OnPreTime m_onPreTime;
    /// <summary>
    /// 某次冷却时间结束时调用(之后会重新开始冷却)
    /// </summary>
    [NonSerialized]
    [System.Xml.Serialization.XmlIgnore]
    public Action m_onTimerFinished;

    /// <summary>
    /// Only one timer runs at a time, and a null value is what IsCoolDown treats as "not cooling
    /// down".
    /// </summary>
    [NonSerialized]
    private CommonTimer m_timer;
    public int MaxCount
    {
        get
        {
            return m_maxCount;
        }
    }
    public int ExtraCountByAd
    {
        get
        {
            return m_extraCountByAd;
        }
    }
    public int CDTime
    {
        get
        {
            return m_cdTime;
        }
    }
    /// <summary>
    /// 是否正在进行冷却
    /// </summary>
    public bool IsCoolDown
    {
        get
        {
            return m_timer != null;
        }
    }
    /// <summary>
    /// 剩余随机建筑卡牌数
    /// </summary>
    public int RemainCardCount
    {
        get
        {
            // For example, a maximum of 5, 3 used and 2 extra gives 5 - 3 + 2 = 4 cards left.
            return MaxCount - m_usedCount + m_extraCount;
        }
    }


    public ObjRandombuildingCardCount()
    {
        m_usedCount = 0;
        // The maximum count, the ad count and the cooldown length come from DICT_SERVER_CONSTANT
        // each time an instance is constructed.
        m_maxCount = DICT_SERVER_CONSTANT.Para[15005].VALUE1;
        m_extraCountByAd = DICT_SERVER_CONSTANT.Para[15009].VALUE1;
        m_cdTime = DICT_SERVER_CONSTANT.Para[15007].VALUE1;
    }

    /// <summary>
    /// 使用一张卡牌
    /// </summary>
    public void OnUsedCard()
    {
        //如果老师正在教学，则不耗费卡牌
        if (TT2ControlCenter.Instance.m_teacherMgr.IsTeaching)
        {
            // Returning here also skips SaveToMemory, because nothing changed.
            return;
        }

        if (m_extraCount > 0)
        {
            m_extraCount--;
        }
        else
        {
            // The timestamp is set only when the used count rises from zero; later uses leave it
            // alone, so refills keep counting from the cooldown already running.
            if (m_usedCount == 0)
            {
                m_startCDTime = TimeHelper.GetTimeStamp();
            }
            ++m_usedCount;
            // If a timer is already running, the extra used card simply waits its turn, so cards
            // come back one per CDTime in sequence.
            if (!IsCoolDown)
            {
                SetNewTimer(CDTime);
            }
        }
        //数据变化,保存到内存
        Singleton<GameSaver>.Instance.SaveToMemory();
    }

    public void AddExtraRemoveCount(int addRemoveCount)
    {
        // The refund first pays back used cards, and any surplus goes to the extra pool. With 3
        // used and 5 added, remain is 2, used becomes 0 and extra grows by 2. With 3 used and 1
        // added, used becomes 2 and extra is unchanged.
        int remain = addRemoveCount - m_usedCount;
        m_usedCount = Math.Max(0, m_usedCount - addRemoveCount);
        if (remain > 0)
        {
            m_extraCount += remain;
        }
        if (IsCoolDown)
        {
            // Once every used card is refunded, the running cooldown has nothing left to refill,
            // so it is stopped and listeners are told as if it had finished.
            if (m_usedCount == 0)
            {
                m_timer.Stop();
                m_timer = null;
                m_startCDTime = 0;
                if (m_onTimerFinished != null)
                {
                    m_onTimerFinished();
                }
            }
        }
    }

    private void SetNewTimer(int cdTime)
    {
        // This guard keeps a timer from starting when no card is waiting to be refilled.
        if (m_usedCount <= 0)
        {
            return;
        }
        m_timer = new CommonTimer(cdTime, OnPreSceond, true, OnTimerFinished);
    }

    private void OnPreSceond(int remainTime)
    {
        if (m_onPreTime != null)
        {
            m_onPreTime(CDTime, remainTime);
        }
    }

    private void OnTimerFinished()
    {
        // Each completed cooldown returns exactly one used card; the timer restarts from now only
        // while more cards are owed.
        --m_usedCount;
        if (m_usedCount > 0)
        {
            m_startCDTime = TimeHelper.GetTimeStamp();
            SetNewTimer(CDTime);
        }
        else
        {
            m_timer = null;
            m_startCDTime = 0;
        }
        if(m_onTimerFinished != null)
        {
            m_onTimerFinished();
        }
    }

    #region ISaveData 成员
    public void OnFirstEnterGame()
    {
    }

    public void OnMorrowEnterGame()
    {
    }

    /// <summary>
    /// 当玩家登陆时进行离线计算数据
    /// </summary>
    public void OnEnterGame(int offlineSeconds)
    {
        if (m_usedCount > 0 && m_startCDTime > 0)
        {
            // For example, with CDTime 600 and 1500 seconds passed, two cards are returned, the
            // start moves forward by 1200, and the new timer gets 600 - 300 = 300 seconds.
            int pass = TimeHelper.GetTimeStamp() - m_startCDTime;
            int totalDecreaseCount = pass / CDTime;
            m_usedCount = Math.Max(0, m_usedCount - totalDecreaseCount);
            if (m_usedCount > 0)
            {
                m_startCDTime += totalDecreaseCount * CDTime;
                int newRemainTime = m_startCDTime + CDTime - TimeHelper.GetTimeStamp();
                this.SetNewTimer(newRemainTime);
            }
            else
            {
                m_startCDTime = 0;
            }
        }
    }
    #endregion

    #region IPauseGame 成员
    public void OnApplicationPause()
    {
    }

    public void OnApplicationContinue(int offlineSeconds)
    {
        int curTime = TimeHelper.GetTimeStamp();
        // The number of refills is capped at the used count, so a long absence cannot push
        // m_usedCount below zero.
        int decreaseCount = Math.Min(m_usedCount, (curTime - m_startCDTime) / CDTime);
        m_usedCount -= decreaseCount;
        int preStartTime = m_startCDTime;
        if (decreaseCount > 0)
        {
            // However many cards were returned, the old timer is discarded and listeners are
            // notified once.
            if (IsCoolDown)
            {
                m_timer.Stop();
                m_timer = null;
            }
            m_startCDTime = 0;
            if (m_onTimerFinished != null)
            {
                m_onTimerFinished();
            }
        }
        if (m_usedCount > 0)
        {
            // The start is rebuilt from the saved value plus the whole cooldowns consumed, so the
            // partly elapsed cycle keeps its progress.
            m_startCDTime = preStartTime + decreaseCount * CDTime;
            int pass = curTime - m_startCDTime;
            int remainTime = CDTime - pass;
            if (remainTime >= 0)
            {
                if (IsCoolDown)
                {
                    // A timer that is still running is adjusted in place, not replaced.
                    m_timer.m_remainTime = remainTime;
                }
                else
                {
                    SetNewTimer(remainTime);
                }
            }
        }
    }
    #endregion
    /// <summary>
    /// The handler receives the full cooldown length and the seconds still remaining.
    /// </summary>
    public delegate void OnPreTime(int cdTime, int remainTime);
}
