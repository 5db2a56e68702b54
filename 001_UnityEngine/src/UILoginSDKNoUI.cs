using UnityEngine;

/// <summary>
/// UI实现, 逻辑╱UI交互。
/// </summary>
public class UILoginSDKNoUI : UIBase
{
	#region Components
	public DaldanexMask m_mask;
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
			new SysEventData (EvtLogin.ShowLoginSDK, Show),
			new SysEventData (EvtLogin.HideLoginSDK, Hide),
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
		// The visuals, including m_mask, stay active only on the SDK_NOUI channel. Any other
		// channel switches off the root object once it is shown.
		if (Singleton<GameLogin>.Instance.ChannelUI != CHANNEL_UI.SDK_NOUI)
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
	}

	/// <summary>
	/// 点击登录回调
	/// </summary>
	void OnClicked_LoginRepeat ()
	{
		// Asks the SDK to run its login again.
		SDKInterface.Instance.Login ();
	}


	#endregion


}
