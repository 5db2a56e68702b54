/*
 * Counts down a fixed number of intervals, driven by calling Update each frame. After an optional
 * delay it runs the init callback once and the interval callback with 0. It then calls the
 * interval callback with each new count, and at the last tick it calls the end callback and stops.
 * Time comes from Time.deltaTime, or in unscaled mode from the change in Time.realtimeSinceStartup
 * between Update calls.
 */
using UnityEngine;
using System;

public class CustomCountDown
{
    private float m_interval;

    private int m_cur_count;

    private int m_total_count;

    private float m_cur_time;

    private Action<int> m_interval_trigger_fun;

    private Action m_end_fun;

    private bool m_enable;

    private float m_delay;

    private Action m_init_fun;


    private bool m_delay_end_flag;


    private float m_timeAtLastFrame;
    private bool m_unscale;


    public CustomCountDown(float interval, int count, Action initFun,
        Action<int> intervalTriggerFun, Action endFun, float delay = 0f,bool unscale = false)
    {
        m_unscale = unscale;
        m_interval = interval;
        // A count of zero or less never starts, so IsDone is true at once and no callback ever
        // fires.
        m_enable = count > 0;
        m_cur_count = 0;
        m_total_count = count;
        m_interval_trigger_fun = intervalTriggerFun;
        m_end_fun = endFun;
        m_cur_time = 0;
        m_init_fun = initFun;
        m_delay = delay;
        // Seeds the unscaled clock, so the first unscaled Update measures the time since
        // construction.
        m_timeAtLastFrame = Time.realtimeSinceStartup;
    }

    public void UpdateIntervalTriggerFun(Action<int> intervalTriggerFun)
    {
        m_interval_trigger_fun = intervalTriggerFun;
        if (m_interval_trigger_fun != null)
        {
            // The new callback is invoked at once with the current count, even before the delay
            // has ended.
            m_interval_trigger_fun(m_cur_count);
        }
    }

    public void RemoveIntervalTriggerFun()
    {
        m_interval_trigger_fun = null;
    }

    public void UpdateEndFun(Action endFun)
    {
        m_end_fun = endFun;
    }

    public void RemoveEndFun()
    {
        m_end_fun = null;
    }

    public void Update()
    {
        float delta_time = 0f;
        if (m_unscale)
        {
            float realtimeSinceStartup = Time.realtimeSinceStartup;
            delta_time = realtimeSinceStartup - m_timeAtLastFrame;
            m_timeAtLastFrame = realtimeSinceStartup;
        }
        else
        {
            delta_time = Time.deltaTime;
        }

        float remain_delta_time = delta_time;

        if (!m_delay_end_flag && m_enable)
        {
            float next_time = m_cur_time + delta_time;

            if (next_time >= m_delay)
            {
                if (m_init_fun != null)
                {
                    m_init_fun();
                    m_init_fun = null;
                }

                if (m_interval_trigger_fun != null)
                {
                    m_interval_trigger_fun(m_cur_count);
                }

                m_delay_end_flag = true;
                // Time past the delay carries into the first interval: with a delay of 0.5 and a
                // 0.7 s frame, 0.2 is already counted toward the first tick.
                remain_delta_time = (next_time - m_delay);
                m_cur_time = 0;
            }
        }

        if (m_enable)
        {
            m_cur_time += remain_delta_time;
        }

        // This is a loop rather than an if, so one long frame can fire several ticks. With
        // interval 1 and total 3 the interval callback gets 0, 1 and 2, and the end callback runs
        // on the third tick instead of an interval call with 3.
        while (m_delay_end_flag && m_enable && m_cur_time >= m_interval)
        {
            m_cur_count++;
            if (m_cur_count < m_total_count && m_interval_trigger_fun != null)
            {
                m_interval_trigger_fun(m_cur_count);
            }

            if (m_cur_count == m_total_count)
            {
                if (m_end_fun != null)
                {
                    m_end_fun();
                }

                m_enable = false;
            }

            m_cur_time -= m_interval;
        }
    }

    /// <summary>
    /// Returns the remaining ticks, not seconds.
    /// </summary>
    public int GetLeftTime()
    {
        return m_total_count - m_cur_count;
    }

    public int GetTotalTime()
    {
        return m_total_count;
    }

    public bool IsDone()
    {
        return !m_enable;
    }
}
