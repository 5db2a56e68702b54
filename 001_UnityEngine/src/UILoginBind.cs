/*
 * A popup that offers to link the current login to Facebook or WeChat. The OpenBind and CloseBind
 * login events open and close it, and ShowBindTips shows a tips bar with a given message. It
 * starts hidden once its buttons are bound. Each show reopens the pop frame and sets which buttons
 * are visible from the login channel, and hiding it also hides the tips. Both buttons pass their
 * platform to GameLogin.LoginCustomBind.
 */
using UnityEngine;

/// <summary>
/// UI实现, 逻辑╱UI交互。
/// </summary>
public class UILoginBind : UIBase
{
	#region Components

	public DaldanexPopFrameSimple m_loginBindPopFrame;
	public DaldanexButton m_facebookBtn;
	public DaldanexButton m_wechatBtn;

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
			new SysEventData (EvtLogin.OpenBind, Show),
			new SysEventData (EvtLogin.CloseBind, Hide),
			new SysEventData (EvtLogin.ShowBindTips, TipsShowed),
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
		// The buttons are bound first, and then the panel waits hidden until EvtLogin.OpenBind
		// arrives.
		Hide (null);
	}

	protected override void OnDestroyed ()
	{
		//do nothing
	}

	protected override void OnShowed (IEvent evt)
	{
		m_loginBindPopFrame.Show ();

		// The Facebook button is shown on every channel except WeChat, while the WeChat button
		// stays visible on all channels.
		m_facebookBtn.gameObject.SetActive ((Singleton<GameLogin>.Instance.ChannelName != CHANNEL_NAME.WECHAT));

		m_wechatBtn.gameObject.SetActive ((true));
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
		EventDelegate.Add(m_facebookBtn.m_button.onClick, OnClicked_FaceBookBind);
		EventDelegate.Add(m_wechatBtn.m_button.onClick, OnClicked_WeChatBind);
	}

	/// <summary>
	/// 点击facebook绑定回调
	/// </summary>
	void OnClicked_FaceBookBind ()
	{
		Singleton<GameLogin>.Instance.LoginCustomBind (LoginPlatform.FACEBOOK);
	}

	/// <summary>
	/// 点击Wechat绑定回调
	/// </summary>
	void OnClicked_WeChatBind ()
	{
		Singleton<GameLogin>.Instance.LoginCustomBind (LoginPlatform.WECHAT);

	}

	/// <summary>
	/// 提示栏打开
	/// </summary>
	bool TipsShowed (IEvent evt)
	{
		// The message comes from the first event parameter through ToString, so the sender must
		// put the text in param 1; a null param 1 would throw here.
		string text = evt.GetParam1 ().ToString ();
		m_tips.TipsText = text;
		m_tips.Show ();
		return true;
	}

	#endregion


}
