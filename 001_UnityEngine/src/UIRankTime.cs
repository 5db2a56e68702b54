/*
 * Shows the season name, start and end dates and remaining time from the enter-rank-system
 * response. Init sets which labels are visible and creates a CustomCountDown from the season's
 * remaining time. FixedUpdate drives the countdown, which calls UpdateSurplusTime to refresh the
 * text and EndThisSeason at the end. A null response shows only the not-started label and creates
 * no countdown.
 */
using System;
using UnityEngine;

public class UIRankTime : MonoBehaviour
{
    public DaldanexLabel m_season;                 // 赛季
    public DaldanexLabel m_startTime;              // 赛季开始时间
    public DaldanexLabel m_sign;                   // 赛季开始与结束标记
    public DaldanexLabel m_endTime;                // 赛季结束时间
    public DaldanexLabel m_seasonNoStart;          // 赛季没开始
    public DaldanexLabel m_leftTime;               // 赛季剩余时间

    private CustomCountDown m_countDown;
    private int m_surplusTime;

    #region MonoBehaviour
    void FixedUpdate()
    {
        if (m_countDown != null)
        {
            m_countDown.Update();
        }
    }
    #endregion

    #region Public
    public void Init(csproto.CSResEnterRankSys enterRankResp)
    {
        // This placeholder stays until the countdown first calls UpdateSurplusTime.
        m_leftTime.Text = "---------------";
        m_season.Text = string.Empty;
        m_season.gameObject.SetActive(enterRankResp != null);
        m_startTime.gameObject.SetActive(enterRankResp != null);
        m_endTime.gameObject.SetActive(enterRankResp != null);
        m_sign.gameObject.SetActive(enterRankResp != null);
        m_seasonNoStart.gameObject.SetActive(enterRankResp == null);

        if (enterRankResp == null)
        {
            return;
        }

        m_surplusTime = (int)enterRankResp.seasonInfo.seasonLeftTime;
        // The countdown gets the remaining time plus the tick and end callbacks. UpdateSurplusTime
        // treats its argument as seconds to subtract from m_surplusTime.
        m_countDown = new CustomCountDown(1.0f, m_surplusTime, null, UpdateSurplusTime, EndThisSeason, 0.0f, false);
        m_season.Text = enterRankResp.seasonInfo.seasonName;
        m_season.gameObject.SetActive(true);

        var startTime = enterRankResp.seasonInfo.seasonStartTime;
        var endTime = enterRankResp.seasonInfo.seasonEndTime;

        // A zero timestamp counts as unset. A positive one is shown as year.month.day without zero
        // padding, for example 2024.3.5.
        if (startTime > 0)
        {
            DateTime dtUTC = GetDate((int)startTime);
            m_startTime.Text = string.Format("{0}.{1}.{2}", dtUTC.Year, dtUTC.Month, dtUTC.Day);
            m_startTime.gameObject.SetActive(true);
        }
        else
        {
            m_startTime.Text = string.Empty;
        }
        if (endTime > 0)
        {
            DateTime dtUTC = GetDate((int)endTime);
            m_endTime.Text = string.Format("{0}.{1}.{2}", dtUTC.Year, dtUTC.Month, dtUTC.Day);
            m_endTime.gameObject.SetActive(true);
        }
        else
        {
            m_endTime.Text = string.Empty;
        }

        // When both timestamps are zero, the visibility set above is replaced by the not-started
        // layout. If only one is zero, all four labels show, with blank text for the missing date.
        if (startTime == 0 && endTime == 0) // 赛季没开始
        {
            m_season.gameObject.SetActive(false);
            m_startTime.gameObject.SetActive(false);
            m_endTime.gameObject.SetActive(false);
            m_sign.gameObject.SetActive(false);
            m_seasonNoStart.gameObject.SetActive(true);
        }
        else
        {
            m_season.gameObject.SetActive(true);
            m_startTime.gameObject.SetActive(true);
            m_endTime.gameObject.SetActive(true);
            m_sign.gameObject.SetActive(true);
            m_seasonNoStart.gameObject.SetActive(false);
        }
    }
    #endregion

    #region Private
    /// <summary>
    /// Adds the Unix timestamp's seconds to 1970-01-01 converted by
    /// TimeZone.CurrentTimeZone.ToLocalTime. The first assignment to time is overwritten.
    /// </summary>
    private DateTime GetDate(int timeStamp)
    {
        DateTime time = DateTime.Now;
        DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
        time = startTime.AddSeconds(timeStamp);
        return time;
    }

    /// <summary>
    /// Shows days and hours left, dropping minutes. For example, m_surplusTime 100000 and value
    /// 10000 leave 90000 seconds, which is 1 day 1 hour and shows "1天 1小时". 7200 seconds shows
    /// "2小时", and under one hour shows the season-ending text.
    /// </summary>
    private void UpdateSurplusTime(int value)
    {
        var surplusTime = m_surplusTime - value;
        TimeSpan ts = TimeSpan.FromSeconds(surplusTime);
        int day = ts.Days;
        int hour = ts.Hours;

        string str = string.Empty;
        if (day != 0)
        {
            str += "{0}天 {1}小时";
            str = string.Format(str, day, hour);
        }
        else if (hour != 0)
        {
            str += "{0}小时";
            str = string.Format(str, hour);
        }
        else
        {
            str = "赛季即将结束";
        }

        m_leftTime.Text = str;
    }

    private void EndThisSeason()
    {
        // The season end is only logged; the labels are not changed.
        Debugger.LogWarning("赛季结束");
    }
    #endregion
}
