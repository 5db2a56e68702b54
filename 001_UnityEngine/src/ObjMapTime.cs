using System;

/// <summary>
/// 游戏世界的时间数据
/// </summary>
[Serializable]
public class ObjMapTime
{
    /// <summary>
    /// Saved clock value in seconds for restoring the day time.
    /// </summary>
    public float m_nowTime;
}
