/*
 * Keeps a clock offset from the server time carried in the Hello response, so Now follows server
 * time, and formats remaining-time strings for countdowns.
 */
using System;
using UnityEngine;

public class GameTime : GameSystem
{
    /// <summary>
    /// Server time minus local time at the last Hello; zero until then, so Now is plain local time.
    /// </summary>
    private static TimeSpan delta = new TimeSpan();
    public static DateTime Now
    {
        get { return DateTime.Now + delta; }
    }

    public static DateTime NewBieStartTime
    {
        get;
        private set;
    }

    public static DateTime NewBieStartDate
    {
        get;
        private set;
    }

    protected override SysEventData[] GetEventMap()
    {
        return new SysEventData[]
        {
            new SysEventData(csproto.CSProtoExtension.GetProtocolID(typeof(csproto.CSResHello)), OnNetResponse_Hello),
            new SysEventData(csproto.CSProtoExtension.GetProtocolID(typeof(csproto.CSResAccountLogin)), OnNetResponse_AccountLogin),
        };
    }

    bool OnNetResponse_AccountLogin(IEvent evt)
    {
        NetEvent ne = evt as NetEvent;
        csproto.CSResAccountLogin res = ((CSMsgResponse)ne.GetParam1()).Body.AccLogin;
        if (res.Result != 0)
        {
            return false;
        }
        return false;
    }

    bool OnNetResponse_Hello(IEvent evt)
    {
        NetEvent ne = evt as NetEvent;
        var res = ((CSMsgResponse)ne.GetParam1()).Body.Hello;
        RefreshDelta(res.SvrTime);
        return false;
    }

    void RefreshDelta(uint uServerTime)
    {
        DateTime serverTime = Utility.Instance.ServerTimeToLocalTime(uServerTime);
        delta = serverTime - DateTime.Now;
    }

    public static string TimeLeft(DayOfWeek targetDay, TimeSpan targetTime)
    {
        int deltaday = 0;
        // Counts days to the next targetDay at targetTime; on the target day after targetTime, the
        // next one is a week away.
        if ((Now.DayOfWeek<targetDay)||
            ((Now.DayOfWeek==targetDay)&&(Now.TimeOfDay<=targetTime)))
        {
            deltaday = targetDay - Now.DayOfWeek;
        }
        else
        {
            deltaday = targetDay - Now.DayOfWeek + 7;
        }
        // Example: from Monday 10:00 to Wednesday 08:00 gives 2 days and -2 h, landing on
        // Wednesday 08:00, 46 h ahead, which formats as 1天.
        TimeSpan d_TimeSpan = targetTime - Now.TimeOfDay;
        DateTime ternimal = Now.AddDays(deltaday);
        DateTime target = new DateTime(ternimal.Add(d_TimeSpan).Ticks);
        TimeSpan span = target - Now;
        return TimeLeft(span);
    }

    public static string TimeLeft2(TimeSpan ts)
    {
        // 1 day 2 h 3 min 4 s prints as 1天02:03:04.
        if (ts.Days > 0)
        {
            return string.Format("{0}天{1:D2}:{2:D2}:{3:D2}", ts.Days, ts.Hours, ts.Minutes, ts.Seconds);
        }
        else
        {
            return string.Format("{0:D2}:{1:D2}:{2:D2}", ts.Hours, ts.Minutes, ts.Seconds);
        }
    }

    public static string TimeLeft(int seconds)
    {
        return TimeLeft(new TimeSpan(0, 0, seconds));
    }

    public static string TimeLeft(TimeSpan deltaTime)
    {
        string value;
        // Whole days come first, then whole hours only above one hour: 3700 s gives 1小时, while
        // exactly 3600 s falls through to the last case.
        if (deltaTime.TotalDays >= 1)
        {
            value = Mathf.FloorToInt((float)deltaTime.TotalDays) + "天";
        }
        else if (deltaTime.TotalHours > 1)
        {
            value = Mathf.FloorToInt((float)deltaTime.TotalHours) + "小时";
        }
        else
        {
            value = "小于1小时";
        }
        return value;
    }
}
