/*
 * Holds one timer type's list of frame steps for the latest update, at a fixed frame stride, plus
 * the current and previous frame state. UpdateFrameUpdateData appends curFrameCnt steps starting
 * from the current state, SetCurTime snaps the state to a time, and CloneOffset copies the state
 * into another instance shifted by an offset.
 */
using UnityEngine;

//这个tick与Logic的tick是一个，不会叠加重复
public class FrameUpdateData
{
    /// <summary>
    /// Sized for the larger per-update cap in FrameTimeData; only the first m_frameInfoCnt entries
    /// belong to the latest update.
    /// </summary>
    public FrameInfo[] m_frameInfos = new FrameInfo[FrameTimeData.MaxLogicFramePerSysUpdateInDP];//设置数组大小为最大值

    public int m_frameInfoCnt = 0;

    public FrameInfo m_curFrameInfo = new FrameInfo();
    public FrameInfo m_lastFrameInfo = new FrameInfo();

    public float m_extraTime = 0;

    public void UpdateFrameUpdateData(int curFrameCnt, int frameSpeed, int frameDelta, float extraTime)
    {
        m_lastFrameInfo = m_curFrameInfo;

        FrameInfo curFrameTemp = m_curFrameInfo;

        m_frameInfoCnt = curFrameCnt;

        for (int iFrame = 0; iFrame < curFrameCnt; iFrame++)
        {
            FrameInfo temp = curFrameTemp;

            // m_curLgcFrame counts in sixtieths of a frame: speed 60 with stride 2 adds 120, so
            // m_curFrame moves by 2; speed 30 with stride 1 adds 30, so m_curFrame moves every
            // second step.
            temp.m_curLgcFrame = temp.m_curLgcFrame + frameSpeed * frameDelta;
            temp.m_curFrame = temp.m_curLgcFrame / 60;

            // For speed 60 and stride 2 this is 2/60 s per step.
            temp.m_deltaTime = (frameSpeed * frameDelta * TimeManager.StandardFrameTime) / 60;
            temp.m_curTime = temp.m_curTime + temp.m_deltaTime;

            m_frameInfos[iFrame] = temp;

            curFrameTemp = temp;
        }

        m_extraTime = extraTime;

        m_curFrameInfo = curFrameTemp;
    }

    public void SetCurTime(float time)
    {
        // Frame numbers are in 60 Hz units for both the 60 and 30 tables, and time is snapped down
        // to a whole frame.
        m_curFrameInfo.m_curFrame = Mathf.FloorToInt(time / TimeManager.StandardFrameTime);
        m_curFrameInfo.m_curTime = m_curFrameInfo.m_curFrame * TimeManager.StandardFrameTime;
        m_curFrameInfo.m_curLgcFrame = Mathf.FloorToInt(m_curFrameInfo.m_curFrame * 60);

        m_lastFrameInfo = m_curFrameInfo;

        m_frameInfoCnt = 0;

        m_extraTime = 0;
    }

    public void CloneOffset(FrameUpdateData frameUpdateData, int offsetFrame, float offsetTime)
    {
        frameUpdateData.m_curFrameInfo.m_curFrame = m_curFrameInfo.m_curFrame + offsetFrame;
        frameUpdateData.m_curFrameInfo.m_curTime = m_curFrameInfo.m_curTime + offsetTime;
        frameUpdateData.m_curFrameInfo.m_deltaTime = m_curFrameInfo.m_deltaTime;

        frameUpdateData.m_lastFrameInfo.m_curFrame = m_lastFrameInfo.m_curFrame + offsetFrame;
        frameUpdateData.m_lastFrameInfo.m_curTime = m_lastFrameInfo.m_curTime + offsetTime;
        frameUpdateData.m_lastFrameInfo.m_deltaTime = m_lastFrameInfo.m_deltaTime;

        frameUpdateData.m_frameInfoCnt = m_frameInfoCnt;

        for (int i = 0; i < m_frameInfoCnt; i++)
        {
            frameUpdateData.m_frameInfos[i].m_curFrame = m_frameInfos[i].m_curFrame + offsetFrame;
            frameUpdateData.m_frameInfos[i].m_curTime = m_frameInfos[i].m_curTime + offsetTime;
            frameUpdateData.m_frameInfos[i].m_deltaTime = m_frameInfos[i].m_deltaTime;
        }

        frameUpdateData.m_extraTime = m_extraTime;
    }
}
