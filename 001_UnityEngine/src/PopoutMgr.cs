/*
 * Popout layer driven by ShowPopout and HidePopout events. It instantiates each popout's prefab
 * under the normal parent, or under the tips parent for depth Death2. Level1 popouts show one at a
 * time: while m_level1Data is set, further Level1 requests are queued. Hiding the current Level1
 * dequeues one request and sends it back through ShowPopout. Level2 popouts can stack. Offline
 * reward popouts are dropped, not queued, while a Level1 popout is active or teaching is in
 * progress.
 */
#region using

using System.Collections;
using System.Collections.Generic;
using UnityEngine;
#endregion

/////////////////////////////////////////////////////
// 功能:弹出窗口层功能
////////////////////////////////////////////////////
public class PopoutMgr : UIBase, IInitSelf
{
    #region 变量

    public List<PopoutBase> m_level2Popouts = new List<PopoutBase>();    //2级Popout，可以同时多个
    public PopoutBase m_level1Popout = new PopoutBase();         //1级Popout，同时只能显示1个
    public PopoutResources m_popoutResources;
    /// <summary>
    /// Every instantiated popout of either level; destroyed entries are purged on each show and
    /// hide.
    /// </summary>
    public List<PopoutBase> m_popouts = new List<PopoutBase>();

    public Queue<IEvent> m_popoutQueue = new Queue<IEvent>();    //处理多个Popout 时候的显示队列
    public Transform m_normalPopoutParent;   //从那个地方load
    public Transform m_tipsPopoutParent;        //tips 层
    //对应于EPopoutShowSequence.Level1 类型的
    public ShowPopout_HandlerEventArgs m_level1Data;
    #endregion

    #region 原生

    public void InitSelf() { }

    #region SysEvent

    protected override SysEventData[] GetUIEventMap()
    {
        return new[]
        {
        new SysEventData(EEventType.ShowPopout,new GameEventHandle(ShowPopout)),
        new SysEventData(EEventType.HidePopout,new GameEventHandle(HidePopout))
        };
    }
    #endregion

    #endregion

    #region 方法

    private bool ShowPopout(IEvent evt)
    {
        ShowPopout_HandlerEventArgs arg = evt as ShowPopout_HandlerEventArgs;
        //首先的把存在任何情况，导致无法 K出的给删除了
        m_level2Popouts.RemoveAll(x => x == null);
        m_popouts.RemoveAll(x => x == null);

        // Showing is deferred to a coroutine so that an optional delay can be waited out.
        StartCoroutine(DelayShowPopout(arg));
        return true;
    }

    //延时方法
    private IEnumerator DelayShowPopout(ShowPopout_HandlerEventArgs arg)
    {
        // Types with no resource entry are ignored.
        PopoutResData popoutResData = m_popoutResources.GetPopoutResData(arg.m_type);
        if (popoutResData == null)
            yield break;

        // An offline reward request is discarded, not queued, whenever a Level1 popout is current.
        if (popoutResData.m_popoutType == EPopoutType.OfflineReward &&
            m_level1Data != null)
            yield break;

        if (popoutResData.m_popoutType == EPopoutType.OfflineReward &&
            TT2ControlCenter.Instance != null &&
            TT2ControlCenter.Instance.m_teacherMgr != null &&
            TT2ControlCenter.Instance.m_teacherMgr.IsTeaching)
            yield break;

        if (popoutResData.m_showSequence == EPopoutShowSequence.Level1 &&
            m_level1Data != null)
        {
            // The whole request is kept, so its type and delay apply again when it is dequeued.
            m_popoutQueue.Enqueue(arg);
            yield break;
        }

        if (popoutResData.m_showSequence == EPopoutShowSequence.Level1)
        {
            // The Level1 slot is claimed before the delay, so requests arriving during the wait
            // are queued instead of shown alongside.
            m_level1Data = arg;
        }

        if (arg.m_delayShowSeconds > 0)
            yield return new WaitForSeconds(arg.m_delayShowSeconds);

        if (popoutResData != null && popoutResData.m_prefab != null)
        {
            Transform t = m_normalPopoutParent;
            switch (popoutResData.m_depth)
            {
                case EPopoutDepth.Death2:
                    t = m_tipsPopoutParent;
                    break;
            }

            PopoutBase popoutBase = Instantiate(popoutResData.m_prefab, t);
            if (popoutBase != null)
            {
                RectTransform rectTransform = popoutBase.GetComponent<RectTransform>();
                if (rectTransform != null)
                {
                    // Zero offsets put the popout's edges exactly on its anchors inside the chosen
                    // parent.
                    rectTransform.offsetMin = Vector2.zero;
                    rectTransform.offsetMax = Vector2.zero;
                }

                popoutBase.Show(arg);
                //根据显示顺序放入两个List中
                switch (popoutResData.m_showSequence)
                {
                    case EPopoutShowSequence.Level1:
                        m_level1Popout = popoutBase;
                        break;

                    case EPopoutShowSequence.Level2:
                        m_level2Popouts.Add(popoutBase);
                        break;
                }

                m_popouts.Add(popoutBase);
            }
        }
    }

    private bool HidePopout(IEvent evt)
    {
        HidePopout_HandlerEventArgs arg = evt as HidePopout_HandlerEventArgs;
        if (arg == null || arg.m_args == null)
            return true;

        // The hide event carries the original show request, and the popout type is taken from it.
        ShowPopout_HandlerEventArgs show = arg.m_args as ShowPopout_HandlerEventArgs;
        EPopoutType popoutType = show.m_type;

        PopoutResData popoutResData = m_popoutResources.GetPopoutResData(popoutType);
        m_popouts.RemoveAll(x => x == null);//加入这句话是为了解决popout 已经被删除后 还引用着 造成panic

        switch (popoutResData.m_showSequence)
        {
            case EPopoutShowSequence.Level1:
                {
                    // Only a hide for the current Level1 type frees the slot; a hide for any other
                    // Level1 type leaves the slot and queue as they are.
                    if (m_level1Data != null && m_level1Data.m_type == popoutType)
                    {
                        m_level1Popout = null;
                        m_level1Data = null;

                        //拿关闭的下一个弹窗信息去打开(如果奖励列表不為空）
                        if (m_popoutQueue.Count > 0)
                        {
                            IEvent showExt = m_popoutQueue.Dequeue();
                            // Exactly one queued request is replayed per hide. With m_level1Data
                            // now null, it passes the full ShowPopout path and becomes the new
                            // current Level1.
                            ShowPopout(showExt);
                        }
                    }
                }
                break;

            case EPopoutShowSequence.Level2:
                {
                    // A Level2 popout leaves this list only once it has been destroyed and reads
                    // as null.
                    m_level2Popouts.RemoveAll(x => x == null);
                }
                break;
        }

        return true;
    }

    public PopoutBase GetShowingPopout(EPopoutType type)
    {
        PopoutResData popoutResData = m_popoutResources.GetPopoutResData(type);

        switch (popoutResData.m_showSequence)
        {
            case EPopoutShowSequence.Level1:
                {
                    // Only the current Level1 popout is checked, and only if its type matches.
                    if (m_level1Popout != null && m_level1Popout.m_popoutType == type)
                        return m_level1Popout;
                }
                break;

            case EPopoutShowSequence.Level2:
                return m_level2Popouts.Find(x => x != null && x.m_popoutType == type);
        }

        return null;
    }

    //判断指定的窗口是否正在显示
    public bool PopoutIsShowing(EPopoutType type)
    {
        PopoutBase b = GetShowingPopout(type);
        return b != null;
    }

    #endregion
}
