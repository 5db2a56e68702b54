/*
 * Read-only record of a return from pause: when the pause began, and whether reconnection and the
 * back-from-background handling should be interrupted. Values are set only through the
 * constructor.
 */
using System;

/// <summary>
/// 从暂停状态中唤醒后的数据
/// </summary>
public class AwakeFromPauseData
{
    public DateTime pauseTime { get; private set; }
    /// <summary>
    /// 是否中断断线重连
    /// </summary>
    public bool interruptRecon { get; private set; }
    /// <summary>
    /// 是否中断切后台
    /// </summary>
    public bool interruptAwaking { get; private set; }

    public AwakeFromPauseData(DateTime pauseTime, bool interruptRecon, bool interruptAwaking)
    {
        this.pauseTime = pauseTime;
        this.interruptAwaking = interruptAwaking;
        this.interruptRecon = interruptRecon;
    }
}
