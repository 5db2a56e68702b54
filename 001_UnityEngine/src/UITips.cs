/*
 * Shows one tip label for four events. A hint message shows the string passed with it. Network
 * disconnection, reconnecting and connection success each show a fixed text. Each handler
 * overwrites the text before showing it, so the latest event wins. The panel hides itself on
 * start, and hiding it also hides the tip.
 */
using UnityEngine;

public class UITips : UIBase
{
    public DaldanexTitleTips m_tips;

    protected override SysEventData[] GetUIEventMap()
    {
        return new SysEventData[]
        {
            new SysEventData(GameEventID.UI.ShowPopHintMsg, ShowTips),
            new SysEventData(EEventType.NetDisconnected, Disconnection),
            new SysEventData(EventArgs.NETWORK_CONNECTING, NetConnecting),
            new SysEventData(EventArgs.NETWORK_CONNECT_SUCCESS, ConnectSuccess),
        };
    }

    protected override void OnAwaked()
    {
    }

    protected override void OnStarted()
    {
        UIEvents();
        Hide(null);
    }

    protected override void OnDestroyed()
    {

    }

    protected override void OnShowed(IEvent evt)
    {
    }

    protected override void OnHided(IEvent evt)
    {
        m_tips.Hide();
    }

    private void UIEvents()
    {

    }

    private bool ShowTips(IEvent evt)
    {
        // The first parameter must be a string, such as the result text that UIShopPackageDetail
        // sends, or this cast throws.
        string content = (string)evt.GetParam1();
        m_tips.TipsText = content;
        m_tips.Show();
        return true;
    }

    private bool Disconnection(IEvent evt)
    {
        m_tips.TipsText = "网络已断开";
        m_tips.Show();
        return true;
    }

    private bool NetConnecting(IEvent evt)
    {
        m_tips.TipsText = "正在重新连接";
        m_tips.Show();
        return true;
    }

    private bool ConnectSuccess(IEvent evt)
    {
        m_tips.TipsText = "连接服务器成功";
        m_tips.Show();
        return true;
    }
}
