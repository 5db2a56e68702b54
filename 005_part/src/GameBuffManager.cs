/*
 * Runs every registered SkillTimer once per frame and drops each timer that reports itself
 * disabled after its update.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameBuffManager : Singleton<GameBuffManager>
{
    List<SkillTimer> m_allTimer = new List<SkillTimer>();

    /// <summary>
    /// 逐帧更新
    /// </summary>
    /// <param name="deltaTime"></param>
    public void Update(float deltaTime)
    {
        float t = deltaTime;
        // Removals are collected first and made after the loop, so indexes stay valid while it
        // runs. Count is read on every pass, so a timer added during the loop also updates this
        // frame.
        removeList.Clear();
        for (int i = 0; i < m_allTimer.Count; i++)
        {
            m_allTimer[i].Update(t);
            if (!m_allTimer[i].m_isEnabled)
            {
                removeList.Add(m_allTimer[i]);
            }
        }

        foreach (var item in removeList)
        {
            m_allTimer.Remove(item);
        }
    }

    /// <summary>
    /// 添加系统时钟
    /// </summary>
    /// <param name="timer">系统时钟</param>
    public void AddTimer(SkillTimer timer)
    {
        m_allTimer.Add(timer);
    }

    /// <summary>
    /// Scratch list shared across frames and cleared at the start of each Update.
    /// </summary>
    List<SkillTimer> removeList = new List<SkillTimer>();
}
