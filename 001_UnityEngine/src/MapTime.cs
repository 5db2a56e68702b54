/// <summary>
/// Tracks seconds elapsed within a repeating in-game day whose length is the sum of two server
/// constants. Update adds frame time except while a teacher manager is teaching, and on passing the
/// day length it keeps the remainder and raises NewDayStart.
/// </summary>
public class MapTime
{
    //这个算出来是多少秒
    public float m_nowTime;

    public float m_oneDayTimeLength;

    public float TimePrecent
    {
        get
        {
            return m_nowTime / m_oneDayTimeLength;
        }
    }

    public float LeftTime
    {
        get
        {
            return m_oneDayTimeLength - m_nowTime;
        }
    }

    public MapTime(float nowTime)
    {
        m_nowTime = nowTime;
        m_oneDayTimeLength = DICT_SERVER_CONSTANT.Para[4001].VALUE1 + DICT_SERVER_CONSTANT.Para[4002].VALUE1;
        if (m_oneDayTimeLength <= 0)
        {
            m_oneDayTimeLength = 1f;
        }
    }

    public void Update()
    {
        if (TT2ControlCenter.Instance == null)
        {
            return;
        }
        if (TT2ControlCenter.Instance.m_teacherMgr && TT2ControlCenter.Instance.m_teacherMgr.IsTeaching)
        {
            return;
        }
        m_nowTime += UnityEngine.Time.deltaTime;
        if (m_nowTime >= m_oneDayTimeLength)
        {
            // With a 100-second day, 100.3 wraps to 0.3, so the overshoot carries into the new
            // day.
            m_nowTime %= m_oneDayTimeLength;
            //游戏的一天真正开始
            GameSystem.EventMgr.TriggerEvent(new GameEvent(EEventType.NewDayStart));
        }
    }
}
