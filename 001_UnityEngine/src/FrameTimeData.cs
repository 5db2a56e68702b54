/*
 * Turns real frame time into fixed 60 Hz logic steps for every timer type and publishes them
 * through m_timerUpdateDatas. Each SysUpdate or SysUpdateForDP call adds real time and moves an
 * aim time forward. UpdateTimerData then advances logic time toward that aim by at most a capped
 * number of whole frames, and feeds the 60 Hz step count, the 30 Hz step count and the continuous
 * delta into each TimerUpdateData, scaled by that type's speed. SetCurTime, DPFrameSyncReEnter and
 * ResetWhenNextStage rewrite the shared counters together so they stay consistent. The DP path
 * also estimates a peer's frame from the last DPFrameSync and speeds local time up to catch it.
 */
using UnityEngine;

/// <summary>
/// 计时类，需要Update调用
/// 
/// 逻辑帧是一个定值，每秒60帧
/// 逻辑刷新是变化的，60帧/保持速度。
/// 
/// 时间生成机制由该类实现，返回组好的时间数组[class TimerUpdateData]
/// 时间单位是与帧一样的。最小单位是一个逻辑帧序号，为FrameInfo序号
/// 这就保证了所有的逻辑时间序是按照帧序号来快速索引的
/// 
/// 逻辑帧间隔0.0166s（60fps）
/// </summary>
public class FrameTimeData
{
    //最大逻辑帧在一次系统Update执行次数。
    public const int MaxLogicFramePerSysUpdate = 3;
    public const int MaxLogicFramePerSysUpdateInDP = 6;
    private const float DpMaxAimFrameRate = 70f;

    /// <summary>
    /// Seconds over which a frame gap to the peer is meant to close: a gap of 10 frames adds 10 /
    /// 1.0 = 10 fps to the aim rate before clamping.
    /// </summary>
    private const float DpNormalPurseTime = 1.0f; //Dp追赶时间

    //多个时间数据，0：战斗事件，1：逻辑事件
    public TimerUpdateData[] m_timerUpdateDatas = null;

    //不同的逻辑事件，可以有不同的时间速度
    private int[] m_frameSpeeds = null;

    private float m_realPlayTime = 0f;//实际的游戏流逝时间
    private float m_aimTime = 0f;//游戏系统中观察到的时间
    private float m_logicTime = 0f;//逻辑时间

    private int m_60FrameCnt = 0;
    private int m_30FrameCnt = 0;


    /// <summary>
    /// Starts at -1 so the first update after construction or ResetWhenNextStage always passes the
    /// logic &gt;= last aim test and begins advancing.
    /// </summary>
    private float m_lastAimTime = -1;//新目标时间
    /// <summary>
    /// Peer rate, frame and local real time captured at the last DPFrameSync; SysUpdateForDP
    /// extrapolates the peer's frame from them.
    /// </summary>
    private uint m_friendSyncFrameRate = 60;
    private uint m_friendSyncFrame = 0;
    private float m_friendSyncSysTime = 0;
    private uint m_friendCurFrame = 0;
    private float m_dpAimFrameRate = 0;

    public int PhysicFrameCnt
    {
        get
        {
            return m_60FrameCnt;
        }
    }

    public int PhysicFrameRate
    {
        get
        {
            return (int)(m_60FrameCnt / m_realPlayTime);
        }
    }

    public FrameTimeData()
    {
        m_timerUpdateDatas = new TimerUpdateData[(int)ETimerType.Count];
        for (int iType = 0; iType < (int)ETimerType.Count; iType++)
        {
            m_timerUpdateDatas[iType] = new TimerUpdateData();
        }

        //都初始化为60速度（原始速度）
        m_frameSpeeds = new int[(int)ETimerType.Count];
        for (int iType = 0; iType < m_frameSpeeds.Length; iType++)
        {
            m_frameSpeeds[iType] = 60;
        }
    }

    public void DPFrameSync(uint friendCurFrame, uint friendFrameRate)
    {
        m_friendSyncFrame = friendCurFrame;
        m_friendSyncFrameRate = friendFrameRate;
        m_friendSyncSysTime = m_realPlayTime;
    }

    public void DPFrameSyncReEnter(uint friendCurFrame, uint friendFrameRate)
    {
        // Converts the peer frame to seconds so every counter can jump to it; for example, frame
        // 600 becomes 10 s, and the 60 and 30 frame counts become 600 and 300.
        float time = friendCurFrame * TimeManager.StandardFrameTime;
        for (int iType = 0; iType < (int)ETimerType.Count; iType++)
        {
            m_timerUpdateDatas[iType].SetCurTime(time);
        }

        m_logicTime = time;
        m_lastAimTime = time;
        m_aimTime = time;

        m_60FrameCnt = (int)friendCurFrame;
        m_30FrameCnt = m_60FrameCnt / 2;

        m_realPlayTime = time;

        DPFrameSync(friendCurFrame, friendFrameRate);


        Debugger.Log("DPFrameSyncReEnter: {0} {1}", friendCurFrame, friendFrameRate);
    }

    //双胚系统时间更新方法
    public void SysUpdateForDP(float deltaTime)
    {
        //系统真实时间
        m_realPlayTime += deltaTime;

        //朋友新帧数(根据真实时间)
        m_friendCurFrame = (uint)((m_realPlayTime - m_friendSyncSysTime) * m_friendSyncFrameRate + m_friendSyncFrame);

        //计算追赶速度
        m_dpAimFrameRate = 60;
        // A peer that is level or behind leaves the rate at 60, so this path never runs local time
        // slower than real time.
        if (m_friendCurFrame > m_60FrameCnt)
        {
            // Example: a sync at 10.0 s on frame 600 at 60 fps, read at real time 10.5 s, gives
            // peer frame 630; with 620 local frames the rate is 10 / 1.0 + 60 = 70, clamped to
            // [60, 70].
            m_dpAimFrameRate = Mathf.Max(60, Mathf.Min(DpMaxAimFrameRate, (m_friendCurFrame - m_60FrameCnt) / DpNormalPurseTime + m_friendSyncFrameRate));
        }

        //根据追赶速度计算新的时间
        float curDeltaTime = deltaTime * m_dpAimFrameRate / 60;

        // The aim only advances once logic time has reached the aim it had before its last
        // advance; while logic lags further behind, incoming real time is not added to the aim.
        if (m_logicTime >= m_lastAimTime)
        {
            m_lastAimTime = m_aimTime;
            m_aimTime += curDeltaTime;
        }

        UpdateTimerData(MaxLogicFramePerSysUpdateInDP);
    }

    //系统时间更新接口。每次Unity_System_MonoBehaviour_Update执行
    public void SysUpdate(float deltaTime)
    {
        m_realPlayTime += deltaTime;

        if (m_logicTime >= m_lastAimTime)
        {
            m_lastAimTime = m_aimTime;
            m_aimTime += deltaTime;
        }                                   

        UpdateTimerData(MaxLogicFramePerSysUpdate);

    }

    //逻辑系统时间更新
    private void UpdateTimerData(int maxLogicFramePerSysUpdate)
    {
        //每帧增加的逻辑帧
        int curLogicFrame = (int)(m_aimTime / TimeManager.StandardFrameTime - m_60FrameCnt);

        float extraFrameTime = 0;//额外的帧时间
        float oneLogicTime = 0;//每次增加的逻辑时间
        //调整计算出来的时间范围

        if (curLogicFrame <= maxLogicFramePerSysUpdate)
        {
            // Within the cap, logic time jumps straight to the aim and the leftover under one
            // frame is kept; an aim of 0.04 s from 0 frames gives 2 steps and about 0.0067 s
            // extra.
            oneLogicTime = m_aimTime - m_logicTime;
            m_logicTime = m_aimTime;

            extraFrameTime = m_logicTime % TimeManager.StandardFrameTime;//原本60帧的余数

        }
        else
        {
            // Over the cap, logic advances by exactly the capped frames and stays behind the aim;
            // an aim of 0.1 s with cap 3 from frame 0 is 6 frames, so only 3 are issued and logic
            // reaches 0.05 s.
            curLogicFrame = maxLogicFramePerSysUpdate;

            oneLogicTime = maxLogicFramePerSysUpdate * TimeManager.StandardFrameTime;
            m_logicTime = m_logicTime + oneLogicTime;
        }


        //30帧的更新
        //更新30帧的总计计数。
        int cur30LogicFrame = 0;//每次增加的逻辑
        int total30Frame = (int)(m_logicTime * 60 * 0.5f);//总量对应一个30帧表
        if (m_30FrameCnt < total30Frame)//每次新增叠加计数
        {
            cur30LogicFrame = total30Frame - m_30FrameCnt;
        }
        else
        {
            cur30LogicFrame = 0;
        }

        // Time past the last whole 30 Hz frame; for 0.05 s logic time, (int)1.5 = 1 frame, leaving
        // 0.05 - 1/30 ≈ 0.0167 s.
        float extraTime = m_logicTime - total30Frame * TimeManager.StandardFrameTime * 2;//剩余的33ms



        //计算总计时间值（包含额外时间。）
        for (int iType = 0; iType < (int)ETimerType.Count; iType++)
        {
            TimerUpdateData frameUpdateData = m_timerUpdateDatas[iType];

            //60帧
            frameUpdateData.m60FrameData.UpdateFrameUpdateData(curLogicFrame, m_frameSpeeds[iType],
                1, extraFrameTime);

            //30帧
            frameUpdateData.m30FrameData.UpdateFrameUpdateData(cur30LogicFrame, m_frameSpeeds[iType],
                2, extraTime);

            //Normal
            frameUpdateData.mTimeData.m_deltaTime = oneLogicTime * m_frameSpeeds[iType] / 60;

            frameUpdateData.mTimeData.m_curTime = frameUpdateData.mTimeData.m_curTime + frameUpdateData.mTimeData.m_deltaTime;

            frameUpdateData.mTimeData.m_curFrame = (int)(frameUpdateData.mTimeData.m_curTime / TimeManager.StandardFrameTime);
        }

        //保存当前60 30帧数
        m_60FrameCnt = m_60FrameCnt + curLogicFrame;

        // Counters are saved only after every type is updated, because the step counts above were
        // computed from the old values.
        m_30FrameCnt = m_30FrameCnt + cur30LogicFrame;

    }

    //调试用：设置当前时间点
    public void SetCurTime(float time)
    {
        // Snaps down to a whole 60 Hz frame: 1.01 s becomes frame 60, which is 1.0 s, and the 30
        // Hz count becomes 30.
        time = (int)(time / TimeManager.StandardFrameTime) * TimeManager.StandardFrameTime;

        for (int iType = 0; iType < (int)ETimerType.Count; iType++)
        {
            m_timerUpdateDatas[iType].SetCurTime(time);
        }

        m_logicTime = time;
        m_lastAimTime = time;
        m_aimTime = time;

        m_60FrameCnt = (int)(m_logicTime / TimeManager.StandardFrameTime);

        m_30FrameCnt = m_60FrameCnt / 2;

        m_realPlayTime = time;
    }

    /// <summary>
    /// Counters go back to their constructed values; only the Logic and BattleActive timer entries
    /// are rewound here.
    /// </summary>
    public void ResetWhenNextStage()
    {
        m_realPlayTime = 0;

        m_60FrameCnt = 0;
        m_30FrameCnt = 0;
        m_logicTime = 0;
        m_lastAimTime = -1;
        m_aimTime = 0;

        //所有的时间设置状态设为0
        m_timerUpdateDatas[(int)ETimerType.Logic].SetCurTime(0);
        m_timerUpdateDatas[(int)ETimerType.BattleActive].SetCurTime(0);
    }

    //设置不同类型时间速度
    public void ChangeTimeSpeed(ETimerType timerType, float speed)
    {
        // Stored as an integer rate where 60 means 1x: 1.5 becomes 90, and 0.333 truncates to 19.
        m_frameSpeeds[(int)timerType] = (int)(60 * speed);
    }

    /// <summary>
    /// Writes this instance's timer data into offsetFrameTimeData, shifted by offsetFrame and
    /// offsetTime, and copies both frame counters unshifted; the target's logic and aim times are
    /// left as they were.
    /// </summary>
    public void CloneOffset(FrameTimeData offsetFrameTimeData, int offsetFrame, float offsetTime)
    {
        for (int iTimer = 0; iTimer < m_timerUpdateDatas.Length; iTimer++)
        {
            m_timerUpdateDatas[iTimer].CloneOffset(offsetFrameTimeData.m_timerUpdateDatas[iTimer], offsetFrame, offsetTime);
        }

        offsetFrameTimeData.m_30FrameCnt = m_30FrameCnt;
        offsetFrameTimeData.m_60FrameCnt = m_60FrameCnt;
    }

    public void OnGUI()
    {
        GUI.Label(new Rect(0, 300, 200, 20), string.Format("TimeInfo.CurTime:    {0}", m_timerUpdateDatas[0].mTimeData.m_curTime));
        GUI.Label(new Rect(0, 320, 200, 20), string.Format("FrameInfo60.CurTime: {0}", m_timerUpdateDatas[0].m60FrameData.m_curFrameInfo.m_curTime));
        GUI.Label(new Rect(0, 340, 200, 20), string.Format("LogicTime: {0}", m_logicTime));
        GUI.Label(new Rect(0, 360, 200, 20), string.Format("RealPlayTime: {0}", m_realPlayTime));
        GUI.Label(new Rect(0, 400, 200, 20), string.Format("FriendCurFrame: {0}", m_friendCurFrame));
        GUI.Label(new Rect(0, 420, 200, 20), string.Format("DpAimFrameRate: {0}", m_dpAimFrameRate));
        GUI.Label(new Rect(0, 440, 200, 20), string.Format("FriendSyncFrame: {0}", m_friendSyncFrame));
        GUI.Label(new Rect(0, 460, 200, 20), string.Format("FriendSyncSysTime: {0}", m_friendSyncSysTime));
        GUI.Label(new Rect(0, 480, 200, 20), string.Format("FriendSyncFrameRate: {0}", m_friendSyncFrameRate));
        GUI.Label(new Rect(0, 500, 200, 20), string.Format("PhysicalFrame: {0}", PhysicFrameCnt));
    }
}
