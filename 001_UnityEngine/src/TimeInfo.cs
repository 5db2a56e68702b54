/// <summary>
/// Frame number, time and delta for one moment; + sums frames and times.
/// </summary>
public struct TimeInfo
{
    public int m_curFrame;
    public float m_curTime;
    public float m_deltaTime;

    public TimeInfo(int curFrame, float curTime, float deltaTime)
    {
        this.m_curFrame = curFrame;
        this.m_curTime = curTime;
        this.m_deltaTime = deltaTime;
    }

    //重载运算符
    public static TimeInfo operator + (TimeInfo a, TimeInfo b)
    {
        // a is a copy, so the operands are unchanged. Delta keeps a's value:
        // (10,1.5,0.02)+(2,0.5,0.03) gives (12,2.0,0.02).
        a.m_curTime += b.m_curTime;
        a.m_curFrame += b.m_curFrame;

        return a;
    }
}
