/*
 * A login notice popup that opens only on the OpenLoginNotice event, since its event map has no
 * close entry. Each show sets a fixed title ("login notice") and copies the current
 * LoginNotice.Notice text into the content label. The notice is therefore read fresh every time
 * the popup opens, not once at start.
 */
using UnityEngine;

/// <summary>
/// UI实现, 逻辑╱UI交互。
/// </summary>
public class UILoginNotice : UIBase
{
	#region Components

	public DaldanexPopFrameSimple m_noticePopFrame;

	public DaldanexLabel m_title;
	public DaldanexLabel m_content;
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
			new SysEventData (EvtLogin.OpenLoginNotice, Show),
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
		m_title.Text = "登陆公告";
		m_content.Text = Singleton<LoginNotice>.Instance.Notice;
		m_noticePopFrame.Show ();
	}

	protected override void OnHided (IEvent evt)
	{
		//do nothing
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


}
