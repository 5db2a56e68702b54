/*
 * Bundles three views of one timer type's time, a 60 Hz frame table, a 30 Hz frame table and
 * continuous time, and picks one by ETimeDriveType. FrameTimeData fills all three on each update,
 * SetCurTime rewinds them together, and CloneOffset copies them into another instance shifted by
 * an offset.
 */
using UnityEngine;

public class TimerUpdateData
{
    //不同的Timer速度不同，数据也不同
    public FrameUpdateData m60FrameData = new FrameUpdateData();//“60”，不是Frame的表不要使用这个。

    public FrameUpdateData m30FrameData = new FrameUpdateData();

    public TimeInfo mTimeData = new TimeInfo();


    //设置这个tick时间，切换关卡会用到
    public void SetCurTime(float time)
    {
        // Continuous time takes the exact value, while both frame tables snap down to a whole
        // frame.
        mTimeData.m_curTime = time;
        mTimeData.m_deltaTime = 0;

        m60FrameData.SetCurTime(time);
        m30FrameData.SetCurTime(time);
    }

    //各种不同时间驱动模式下Delta和current时间。
    public float GetDeltaTime(ETimeDriveType driveType)
    {
        if (driveType == ETimeDriveType.Frame60)
        {
            return m60FrameData.m_curFrameInfo.m_deltaTime;
        }
        else if (driveType == ETimeDriveType.Frame30)
        {
            return m30FrameData.m_curFrameInfo.m_deltaTime;
        }
        else
        {
            // Any drive type other than the two frame types reads continuous time.
            return mTimeData.m_deltaTime;
        }
    }

    public float GetCurTime(ETimeDriveType driveType)
    {
        if (driveType == ETimeDriveType.Frame60)
        {
            return m60FrameData.m_curFrameInfo.m_curTime;
        }
        else if (driveType == ETimeDriveType.Frame30)
        {
            return m30FrameData.m_curFrameInfo.m_curTime;
        }
        else
        {
            return mTimeData.m_curTime;
        }
    }

    public int GetCurFrame(ETimeDriveType driveType)
    {
        if (driveType == ETimeDriveType.Frame60)
        {
            return m60FrameData.m_curFrameInfo.m_curFrame;
        }
        else if (driveType == ETimeDriveType.Frame30)
        {
            return m30FrameData.m_curFrameInfo.m_curFrame;
        }

        // Continuous time has no frame count here, so other drive types throw.
        throw new System.Exception();
        
    }

    public void CloneOffset(TimerUpdateData offsetTimerUpdate, int offsetFrame, float offsetTime)
    {
        m60FrameData.CloneOffset(offsetTimerUpdate.m60FrameData, offsetFrame, offsetTime);
        m30FrameData.CloneOffset(offsetTimerUpdate.m30FrameData, offsetFrame, offsetTime);

        offsetTimerUpdate.mTimeData.m_curFrame = mTimeData.m_curFrame + offsetFrame;
        offsetTimerUpdate.mTimeData.m_curTime = mTimeData.m_curTime + offsetTime;
        offsetTimerUpdate.mTimeData.m_deltaTime = mTimeData.m_deltaTime;
    }

}
