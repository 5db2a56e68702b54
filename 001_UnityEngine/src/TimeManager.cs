/*
 * Game system that owns the FrameTimeData instance, exposes its per-type time, delta and frame
 * values, and keeps registered ITimingable objects in step with it. Pausing is tracked by
 * EPauseType: each Pause records its type and stops every timingable, and Play removes one type
 * and resumes only when none remain. SysEnter replaces the frame data and resets time to 0,
 * pushing it to every timingable.
 */
using UnityEngine;
using System.Collections.Generic;

public enum EPauseType
{
    Normal =0,  //没有任何暂停菜单情况下的暂停 Pause() Play()
    FirstEnterGame =1,  //第一次进入游戏的暂停
    FreezeBullet = 2,   //冻结子弹
    FreezePlayer = 3,   //冻结玩家
    FreezeHero = 4,
    GM_Command = 5,     //GM暂停命令
    Cutscene=6,         //过场动画播放时的暂停
    MainMenu_UIPause = 7,
    LevelMenu_UIPause = 8,
    Count = 9
}

public class TimeManager : GameSystem
{
    public const float StandardFrameTime = 1.0f / 60;
    public const float StandardFrameRate = 60f;

    public const int NormalFrameSpeed = 60;

    private bool m_isPlaying = false;//时间系统的暂停和恢复
	
    //初始化
    public override void SysInitial()
    {
        base.SysInitial();
    }

    //进入
    public override bool SysEnter()
    {
        // A fresh FrameTimeData; setting CurTime next hands it to every registered timingable.
        m_frameTimeData = new FrameTimeData();

        CurTime = 0;

        if (GameRoot.ConfigType == EGameRootCfgType.Game)
        {
            Play(EPauseType.Normal);
        }

        return false;
    }

    //离开
    public override void SysLeave()
    {
        Pause(EPauseType.Normal);
    }

    //各种计时器数据
    public float GetDeltaTime(ETimerType timerType)
    {
        return GetDeltaTime(timerType, ETimeDriveType.Time);
    }

    public float GetDeltaTime(ETimerType timerType, ETimeDriveType driveType)
    {
        // Timer types at or past Count return 0 instead of indexing out of range.
        if (timerType >= ETimerType.Count)
        {
            return 0;
        }

        return m_frameTimeData.m_timerUpdateDatas[(int)timerType].GetDeltaTime(driveType);
    }

    public float GetCurTime(ETimerType timerType)
    {
        return GetCurTime(timerType, ETimeDriveType.Time);
    }

    public float GetCurTime(ETimerType timerType, ETimeDriveType driveType)
    {
        if (timerType >= ETimerType.Count)
        {
            return 0;
        }

        return m_frameTimeData.m_timerUpdateDatas[(int)timerType].GetCurTime(driveType);
    }

    public int GetCurFrame(ETimerType timerType)
    {
        if (timerType < ETimerType.Count)
        {
            // Defaults to Frame60, since TimerUpdateData.GetCurFrame only answers for the frame
            // drive types.
            return GetCurFrame(timerType, ETimeDriveType.Frame60);
        }
        else
        {
            return 0;
        }

    }

    public int GetCurFrame(ETimerType timerType, ETimeDriveType driveType)
    {
        if (timerType >= ETimerType.Count)
        {
            return 0;
        }

        return m_frameTimeData.m_timerUpdateDatas[(int)timerType].GetCurFrame(driveType);
    }



    //双配状态检测
    public uint DPSyncFrame
    {
        get
        {
            return (uint)m_frameTimeData.PhysicFrameCnt;
        }
    }

    public uint DPSyncFrameRate
    {
        get
        {
            // Average since real time was last set, truncated to an integer.
            return (uint)m_frameTimeData.PhysicFrameRate;
        }
    }

    public bool IsPlaying
    {
        get { return m_isPlaying; }
    }


    private List<ITimingable> m_timingableList = new List<ITimingable>();

    public void RegisterTimingable(ITimingable timingable)
    {
        // Duplicates are ignored; a new item is synced to the current time and started if time is
        // running.
        if (m_timingableList.Contains(timingable)) return;

        m_timingableList.Add(timingable);
        timingable.SetCurTime(m_frameTimeData);

        if(IsPlaying)
        {
            timingable.Play(m_frameTimeData);
        }
    }

    public void UnRegisterTimingable(ITimingable timingable)
    {
        m_timingableList.Remove(timingable);
    }

    //每帧单位（秒）
    public float GetTimeFromFrame(int frame)
    {
        return frame * StandardFrameTime;
    }

    public int GetFrameFromTime(float time)
    {
        // Rounds down: 0.5 s gives 30.
        return Mathf.FloorToInt(time * StandardFrameRate);
    }

    //设置当前时间点(主要用于调试和跳过关卡等操作)
    public float CurTime
    {
        set
        {
            m_frameTimeData.SetCurTime(value);

            //控件也需要提前获取新设置的时间点，这样资源播放的时候，能够播放正确的帧
            for (int iCtrl = 0; iCtrl < m_timingableList.Count; iCtrl++)
            {
                m_timingableList[iCtrl].SetCurTime(m_frameTimeData);
            }
        }
    }

    //各种暂停类型管理
    //==>IsPlaying:表示游戏内所有对象开始运行状态。True:运行，False:暂停。
    private Dictionary<EPauseType, int> m_dicPauseType = new Dictionary<EPauseType, int>();

    /// <summary>
    /// Example: after Pause(Cutscene) and Pause(GM_Command), Play(Cutscene) leaves time paused, and
    /// only Play(GM_Command) resumes it.
    /// </summary>
    public void Play(EPauseType pauseType = EPauseType.Normal)
    {
        if (m_dicPauseType != null)
        {
            if (m_dicPauseType.ContainsKey(pauseType))
            {
                m_dicPauseType.Remove(pauseType);
            }

            if (m_dicPauseType.Count > 0)
            {
                return;
            }
        }

        m_isPlaying = true;

        for (int i = 0; i < m_timingableList.Count; i++)
        {
            ITimingable timingable = m_timingableList[i];
            timingable.Play(m_frameTimeData);
        }
    }

    public void Pause(EPauseType pauseType = EPauseType.Normal)
    {
        // Each call stops every timingable again, even if already paused, while a type is recorded
        // once however often it is paused.
        m_isPlaying = false;

        for (int i = 0; i < m_timingableList.Count; i++)
        {
            ITimingable timingable = m_timingableList[i];
            timingable.Pause();
        }

        if(m_dicPauseType != null && !m_dicPauseType.ContainsKey(pauseType))
        {
            m_dicPauseType.Add(pauseType,1);
        }
    }

    //驱动系统更新
    public FrameTimeData m_frameTimeData = new FrameTimeData();

    public override void SysUpdate()
    {

    }

    //更新帧差值(双配系统修改)
    public void DPFrameSync(uint friendCurFrame, uint friendFrameRate)
    {
        m_frameTimeData.DPFrameSync(friendCurFrame, friendFrameRate);
    }

    public void DPFrameSyncReEnter(uint friendCurFrame, uint friendFrameRate)
    {
        m_frameTimeData.DPFrameSyncReEnter(friendCurFrame, friendFrameRate);
    }

    public void ResetWhenNextStage()
    {
        m_frameTimeData.ResetWhenNextStage();
    }
}
