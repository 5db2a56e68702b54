/*
 * Static shortcuts to the CommonTimeMgr singleton's clock and formatting. The string helpers
 * default to 0, which returns the manager's zero text, and GetDateTime adds seconds to the
 * manager's 1970 epoch directly.
 */
using System;
using UnityEngine;

public static class TimeHelper
{
    public static DateTime GetDateTime(int timeStamp)
    {
        return UnitySingleton<CommonTimeMgr>.Instance.m_startDateTime.AddSeconds(timeStamp);
    }

    public static int GetTimeStamp()
    {
        return UnitySingleton<CommonTimeMgr>.Instance.GetTimeStamp();
    }

    public static int GetTimeStamp(DateTime dateTime)
    {
        return UnitySingleton<CommonTimeMgr>.Instance.GetTimeStamp(dateTime);
    }

    public static String TimeToString(int v = 0)
    {
        return UnitySingleton<CommonTimeMgr>.Instance.TimeToString(v); ;
    }

    public static String TimeToString_Chinese(int v = 0)
    {
        return UnitySingleton<CommonTimeMgr>.Instance.TimeToString_Chinese(v); ;
    }
}
