/*
 * Keeps a clock in seconds since 1970 as a cached int stamp with its two text forms, and drives
 * every registered CommonTimer once per frame. Timers add themselves through AddTimer and are
 * dropped after the frame in which they report finished. When the app is paused and later regains
 * focus, the real time spent away is passed to each timer, so countdowns keep running against the
 * wall clock.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CommonTimeMgr : UnitySingleton<CommonTimeMgr>
{
    public int m_nowTimeStamp;
    public DateTime m_curDateTime;  //当前时间

    public DateTime m_startDateTime = new DateTime(1970, 1, 1, 0, 0, 0);

    List<CommonTimer> m_timers = new List<CommonTimer>();
    bool m_isGamePause = false;
    /// <summary>
    /// Value of Time.realtimeSinceStartup at the moment of pausing; the focus handler subtracts it
    /// from the current value.
    /// </summary>
    float m_pauseTime;

    /// <summary>
    /// The clock is read as soon as the manager exists: the save asks for the time (ObjTime.Init) before the
    /// first Update, and a stamp of 0 there would make every start a first one.
    /// </summary>
    public override void Awake()
    {
        base.Awake();
        UpdateDateTime();
    }

    private void Update()
    {
        UpdateDateTime();

        // Count is read again on every pass, so a timer added by a callback during this loop is
        // ticked in the same frame.
        for (int i = 0; i < m_timers.Count; i++)
        {
            m_timers[i].Update();
        }

        // Finished timers are removed only after all have ticked, so a timer finishing mid-loop
        // doesn't shift the indices of the ones after it.
        m_timers.RemoveAll(x => { return x.m_finish; });     //有时方法里会移除需要移除的订阅类似在C++里面执行removeat;
    }

    public void AddTimer(CommonTimer timer)
    {
        if (!m_timers.Contains(timer))
        {
            m_timers.Add(timer);
        }
    }

    private void OnApplicationFocus(bool focus)
    {
        if (focus)
        {
            if (m_isGamePause)
            {
                m_isGamePause = false;
                // Example: paused at 120.0 s of real time and refocused at 185.5 s gives a delta
                // of 65.5 s for every timer.
                float fore = Time.realtimeSinceStartup;
                float delta = fore - m_pauseTime;


                for (int i = 0; i < m_timers.Count; i++)
                {
                    m_timers[i].OnGameRunInForeground(delta);
                    m_pauseTime = 0f;
                }
            }
        }
    }

    private void OnApplicationPause(bool pause)
    {
        if (pause)
        {
            m_isGamePause = true;
            m_pauseTime = Time.realtimeSinceStartup;
        }
    }

    public void RemoveTimer(CommonTimer timer)
    {
        m_timers.Remove(timer);
    }

    private string zeroSeconds1 = "0秒";

    //得到的字符串格式是：00:00:00  即小时:分钟:秒

    private string zeroSecondsChinese = "00:00:00";
    private string m_nowTimeStamp_ToString1;
    private string m_nowTimeStamp_ToStringChinese;

    public void UpdateDateTime()
    {
        DateTime now = DateTime.Now;
        if (m_curDateTime.Second != now.Second || m_curDateTime.Minute != now.Minute || m_curDateTime.Hour != now.Hour)
        {
            int stamp = GetTimeStamp(now);
            // The strings are built before m_nowTimeStamp is updated, so the cache checks in the
            // formatters compare against the previous stamp and format the new value instead of
            // returning the old cached text.
            m_nowTimeStamp_ToString1 = TimeToString(stamp);
            m_nowTimeStamp_ToStringChinese = TimeToString_Chinese(stamp);
            m_nowTimeStamp = stamp;
        }
    }

    public int GetTimeStamp()
    {
        return m_nowTimeStamp;
    }

    public int GetTimeStamp(DateTime dt)
    {
        // Subtraction ignores DateTimeKind, so with DateTime.Now this counts local wall-clock
        // seconds from the epoch; the cast drops fractional seconds.
        return (int)(dt - m_startDateTime).TotalSeconds;
    }

    public DateTime GetDateTime(int timeStamp)
    {
        return m_startDateTime.AddSeconds(timeStamp);
    }

    public string TimeToString(int seconds)
    {
        if (seconds <= 0)
        {
            return zeroSeconds1;
        }
        // A value equal to the current stamp reuses the string cached by UpdateDateTime.
        if (seconds == m_nowTimeStamp)
        {
            return m_nowTimeStamp_ToString1;
        }
        // Hours aren't wrapped at 24. Example: 3725 gives 1 hour, 2 minutes and 5 seconds,
        // formatted "01:02:05"; a full epoch stamp gives a very large hour count.
        int hours = seconds / 3600;
        int minutes = (seconds - 3600 * hours) / 60;
        int s = seconds - 3600 * hours - minutes * 60;


        string s1 = string.Format("{0:d2}:{1:d2}:{2:d2}", hours, minutes, s);
        return s1;

    }

    public string TimeToString_Chinese(int seconds)
    {
        if (seconds <= 0)
        {
            return zeroSecondsChinese;
        }
        if (seconds == m_nowTimeStamp)
        {
            return m_nowTimeStamp_ToStringChinese;
        }
        int hours = seconds / 3600;
        int minutes = (seconds - 3600 * hours) / 60;
        int s = seconds - 3600 * hours - minutes * 60;

        string s1 = string.Empty;

        // Zero parts are left out: 3725 gives "1时2分5秒", 3600 gives just "1时", 60 gives "1分".
        if (hours > 0)
        {
            s1 += string.Format("{0}时", hours);
        }
        if (minutes > 0)
        {
            s1 += string.Format("{0}分", minutes);
        }
        if (s > 0)
        {
            s1 += string.Format("{0}秒", s);
        }

        return s1;
    }
}
