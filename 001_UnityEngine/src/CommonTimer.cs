/*
 * Counts a duration down frame by frame, calling a per-second callback with the whole seconds left
 * and a finish callback once time runs out. Each instance registers with CommonTimeMgr on
 * construction, which ticks it until it is finished.
 */
using System;
using UnityEngine;

public class CommonTimer
{
    public CommonTimer()
    {

    }
    public CommonTimer(float times, Action<int> perSeconds = null, bool playPerActionStart = true, Action finish = null, Action<int> onEnterForeground = null)
    {
        m_remainTime = times;
        m_perSeconds = perSeconds;
        m_onFinish = finish;
        m_onEnterForeground = onEnterForeground;

        if (playPerActionStart && m_perSeconds != null)
        {
            m_perSeconds(Mathf.FloorToInt(m_remainTime)); //触发一次
        }

        UnitySingleton<CommonTimeMgr>.Instance.AddTimer(this);
    }

    /// <summary>
    /// Subtracting frame times from float.MaxValue leaves it unchanged, so this form ticks every
    /// second and never finishes unless stopped.
    /// </summary>
    public CommonTimer(Action<int> perSeconds, bool playPerActionStart = false, Action<int> onEnterForeground = null)
        : this(float.MaxValue, perSeconds, playPerActionStart, null, onEnterForeground)
    {
    }

    public float m_interval = 1f;  //间隔时间 1秒触发一次
    public float m_remainTime;
    public bool m_finish = false;

    float m_secondsTime;       //用来控制1秒触发

    Action<int> m_perSeconds; //每秒回调要处理的事情需要传入倒计时剩余时间;
    Action m_onFinish;        //计时器执行完后回调，需要处理的事
    Action<int> m_onEnterForeground; //程序切换到后台在进入前台后的处理事情

    public void Update()
    {
        if (m_finish)
            return;

        m_secondsTime += Time.deltaTime;
        // The frame's time is taken off first, so a tick reports what is left after it.
        m_remainTime -= Time.deltaTime;

        // A long frame can fire several ticks. Example: 3 s left and a 1.2 s frame gives 1.8 s
        // left and one tick reporting CeilToInt(1.8) = 2, with 0.2 s carried toward the next tick.
        while (m_secondsTime >= m_interval)
        {
            m_secondsTime -= m_interval;

            if (m_perSeconds != null)
            {
                m_perSeconds(Mathf.CeilToInt(m_remainTime));
            }
        }

        if (m_remainTime <= 0f)
        {
            // The flag is set before the callback runs; the manager drops the timer at the end of
            // its Update.
            m_finish = true;
            if (m_onFinish != null)
            {
                m_onFinish();
            }
        }
    }

    public void Stop()
    {
        // Ends the timer without calling the finish callback.
        m_finish = true;
    }


    public void OnGameRunInForeground(float backgroundTime)
    {
        if (m_onEnterForeground != null)
        {
            m_onEnterForeground(Mathf.FloorToInt(backgroundTime));
        }

        // Example: 10 s left and 4.7 s away: the callback gets 4 and 5.3 s remain; if less time
        // was left than was spent away, it clamps to 0 and finishes on the next Update.
        m_remainTime = Math.Max(0f, m_remainTime - backgroundTime);
        // 把本地记录的“每秒”计数调整下，保证实际刷新的频率不变(切到后台后就暂停刷新)
        m_secondsTime = Math.Min(backgroundTime + m_secondsTime, m_interval);

    }
}
