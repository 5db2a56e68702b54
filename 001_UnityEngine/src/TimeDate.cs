/*
 * Static helpers that turn second-based Unix timestamps into local calendar dates and count whole
 * days between them. Dates are cut back to midnight, so time of day never changes the count.
 */
using UnityEngine;
using System;

/// <summary>
/// 一些关于日期的工具函数
/// </summary>
public class TimeDate
{
    /// <summary>
    /// 将时间戳转换为日期
    /// </summary>
    /// <returns>返回不带具体时间的日期</returns>
    public static DateTime GetDateFromTimeStamp(int timeStamp)
    {
        // ToLocalTime treats the unspecified-kind epoch as UTC and shifts it by the local offset,
        // so adding seconds gives local wall-clock time.
        var timeStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1)); // 当地时区
        var time = timeStart.AddSeconds(timeStamp);
        time = new DateTime(time.Year, time.Month, time.Day);
        return time;
    }

    /// <summary>
    /// 计算两个日期之前相差的天数
    /// </summary>
    public static int Days(int oldTime, int newTime)
    {
        var oldDate = GetDateFromTimeStamp(oldTime);
        var newDate = GetDateFromTimeStamp(newTime);
        return Days(oldDate, newDate);
    }

    public static int Days(DateTime oldDate, DateTime newDate)
    {
        oldDate = new DateTime(oldDate.Year, oldDate.Month, oldDate.Day);
        newDate = new DateTime(newDate.Year, newDate.Month, newDate.Day);
        // Counts calendar days, not 24-hour spans: 23:00 on one day to 01:00 the next gives 1. The
        // result is negative when newDate is earlier.
        return (newDate - oldDate).Days;
    }

    /// <summary>
    /// 获取当前的本地时间戳
    /// </summary>
    public static int GetCurrentLocalTimeStamp()
    {
        var dTime = DateTime.Now;
        var startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
        // Convert.ToInt32 rounds the seconds and throws OverflowException once they pass
        // Int32.MaxValue.
        return Convert.ToInt32((dTime - startTime).TotalSeconds);
    }
}
