/*
 * A registration popup opened and closed by the OpenRegister and CloseRegister events. It starts
 * hidden and shows its pop frame on each open. Pressing register reads the account and password
 * inputs and passes them to GameLogin.Register.
 */
using UnityEngine;

/// <summary>
/// UI实现, 逻辑╱UI交互。
/// </summary>
public class UIRegister : UIBase
{
	#region Components

	public DaldanexPopFrameSimple m_registerPopFrame;
	public DaldanexInput m_accountInput;
	public DaldanexInput m_passwordInput;
	public DaldanexButton m_registerBtn;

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
			new SysEventData (EvtLogin.OpenRegister, Show),
			new SysEventData (EvtLogin.CloseRegister, Hide),
		};
	}

	#endregion

	#region LifeCircle

	protected override void OnAwaked ()
	{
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
		m_registerPopFrame.Show ();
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
	}

	/// <summary>
	/// 注册
	/// </summary>
	void OnClicked_Register ()
	{
		string acc = m_accountInput.m_input.text;
		string password = m_passwordInput.m_input.text;
		// A null or empty account, and then a null or empty password, is only logged, and the
		// click does nothing more. The account is checked first, so with both fields empty only
		// the account message appears. No length or character rules are applied here.
		if (string.IsNullOrEmpty (acc))
		{
			Debugger.Log ("[UIRegister] 帐号为空! ");
			return;
		}
		if (string.IsNullOrEmpty (password))
		{
			Debugger.Log ("[UIRegister] 密码为空! ");
			return;
		}
		Singleton<GameLogin>.Instance.Register (acc, password);
	}

	#endregion



}
