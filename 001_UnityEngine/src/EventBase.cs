using System.Collections.Generic;

/// <summary>
/// Shared state of a queued game event; m_waiterState starts at Waiting.
/// </summary>
public class EventBase {
    // 事件类型
    public EEventType m_eventType;

    // 是否处理中
    public bool m_isHandling;

    /// <summary>
    /// 是否等待发送
    /// </summary>
    public bool m_isWaitingSend = false;

    // 是否已读取了
    public bool m_isRead;

    /// <summary>
    /// 等待事件
    /// </summary>
    public EEventWaiterState m_waiterState = EEventWaiterState.Waiting;

    // 是否保存入列表
    public bool m_isNeedSave;

    /// <summary>
    /// Holds untyped objects, so readers must cast them.
    /// </summary>
    public List<object> m_changedObj = new List<object>();// 收取回来的物品                
}
