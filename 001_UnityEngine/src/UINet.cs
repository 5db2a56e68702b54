/*
 * Shows a tips bar for changes in network state. The Disconnect, Connecting and Connected events
 * each show the panel and put a fixed message into the tips: network disconnected, reconnecting,
 * and connected to server. The panel starts hidden, and hiding it also hides the tips.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// UI实现, 逻辑╱UI交互。
/// </summary>
public class UINet : UIBase
{
	#region Components

	public DaldanexTitleTips m_tips;

	#endregion

	#region Values

	/// <summary>
	/// 绑定组件事件
	/// 绑定系统消息事件
	/// </summary>
	protected override SysEventData[] GetUIEventMap ()
	{
		return new SysEventData[] 
		{
			new SysEventData (EvtNet.Disconnect, NetDisconnected),
			new SysEventData (EvtNet.Connecting, NetConnecting),
			new SysEventData (EvtNet.Connected, NetConnected),
		};
	}

	#endregion

	#region LifeCircle

	protected override void OnAwaked ()
	{
		//do nothing
	}

	protected override void OnStarted ()
	{
		UIEvents ();
		Hide (null);
	}

	protected override void OnDestroyed ()
	{
		//do nothing
	}

	protected override void OnShowed (IEvent evt)
	{
		//do nothing
	}

	protected override void OnHided (IEvent evt)
	{
		m_tips.Hide ();
	}

	#endregion

	#region UI Event Handler

	/// <summary>
	/// 绑定组件回调
	/// </summary>
	void UIEvents ()
	{
		//在这里添加UI事件绑定
	}

	#endregion
	bool NetDisconnected (IEvent evt)
	{
		// Show runs before the text is set, so the panel is active whenever the tips appear; the
		// three handlers differ only in their message.
		Show (null);
		m_tips.TipsText = "网络已断开";
		m_tips.Show ();
		return true;
	}
	bool NetConnecting (IEvent evt)
	{
		Show (null);
		m_tips.TipsText = "正在重新连接";
		m_tips.Show ();
		return true;
	}
	bool NetConnected (IEvent evt)
	{
		Show (null);
		m_tips.TipsText = "连接服务器成功";
		m_tips.Show ();
		return true;
	}

}
