/*
 * The main login chooser, with register, account, guest, Facebook and WeChat buttons, shown and
 * hidden by the OpenDaldanexLogin and CloseDaldanexLogin events. Register and account clicks only
 * raise further login events (OpenRegister, OpenLogin) for other panels to handle. Guest, Facebook
 * and WeChat clicks call straight into GameLogin. On show, the buttons that appear depend on the
 * channel name, and the whole UI object is switched off unless the channel UI mode is
 * CHANNEL_UI.UI.
 */
using UnityEngine;

/// <summary>
/// UI实现, 逻辑╱UI交互。
/// </summary>
public class UILoginDaldanex : UIBase
{
	#region Components

	public DaldanexButton m_registerBtn;

	public DaldanexButton m_accountBtn;

	public DaldanexButton m_guestBtn;

	public DaldanexButton m_facebookBtn;

	public DaldanexButton m_wechatBtn;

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
			new SysEventData (EvtLogin.OpenDaldanexLogin, Show),
			new SysEventData (EvtLogin.CloseDaldanexLogin, Hide),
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
		// Hidden until EvtLogin.OpenDaldanexLogin arrives.
		Hide (null);
	}

	protected override void OnDestroyed ()
	{
		//do nothing
	}

	protected override void OnShowed (IEvent evt)
	{
		// This is the same rule as in the bind popup: Facebook is hidden only on the WeChat
		// channel.
		m_facebookBtn.gameObject.SetActive ((Singleton<GameLogin>.Instance.ChannelName != CHANNEL_NAME.WECHAT));
		m_wechatBtn.gameObject.SetActive ((true));

		// With any other channel UI mode, m_uiObj is deactivated right after the show steps run,
		// so nothing of this panel stays visible even though Show was called.
		if (Singleton<GameLogin>.Instance.ChannelUI != CHANNEL_UI.UI)
		{
			m_uiObj.SetActive (false);
		}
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
		EventDelegate.Add(m_registerBtn.m_button.onClick, OnClicked_Register);

		EventDelegate.Add(m_accountBtn.m_button.onClick, OnClicked_Account);

		EventDelegate.Add(m_guestBtn.m_button.onClick, OnClicked_Guest);

		EventDelegate.Add(m_facebookBtn.m_button.onClick, OnClicked_FaceBook);

		EventDelegate.Add(m_wechatBtn.m_button.onClick, OnClicked_WeChat);
	}

	/// <summary>
	/// 点击注册回调
	/// </summary>
	void OnClicked_Register ()
	{
		GameSystem.EventMgr.TriggerEvent (new GameEvent (EvtLogin.OpenRegister));
	}

	/// <summary>
	/// 点击账号回调
	/// </summary>
	void OnClicked_Account ()
	{
		GameSystem.EventMgr.TriggerEvent (new GameEvent (EvtLogin.OpenLogin));

	}

	/// <summary>
	/// 点击游客回调
	/// </summary>
	void OnClicked_Guest ()
	{
		Singleton<GameLogin>.Instance.LoginGuest ();
	}

	/// <summary>
	/// 点击facebook回调
	/// </summary>
	void OnClicked_FaceBook ()
	{
		// Facebook and WeChat login share LoginCustom and differ only in the LoginPlatform value
		// passed.
		Singleton<GameLogin>.Instance.LoginCustom (LoginPlatform.FACEBOOK);
	}

	/// <summary>
	/// 点击微信回调
	/// </summary>
	void OnClicked_WeChat ()
	{
		Singleton<GameLogin>.Instance.LoginCustom (LoginPlatform.WECHAT);
	}


	#endregion


}
