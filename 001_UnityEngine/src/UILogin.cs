using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// UI实现, 逻辑╱UI交互。
/// </summary>
public class UILogin : UIBase
{
	#region Components

	/// <summary>
	/// The only button on this screen; it is bound in OnStarted, so clicks do nothing before Start
	/// has run.
	/// </summary>
	public DaldanexButton m_enterGameBtn;

	#endregion

	#region Values

	/// <summary>
	/// 绑定组件事件
	/// 绑定系统消息事件
	/// </summary>
	protected override SysEventData[] GetUIEventMap ()
	{
		// No system events are mapped, so this screen reacts only to its own button.
		return new SysEventData[] 
		{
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
		//do nothing
	}

	#endregion

	#region UI Event Handler

	void UIEvents ()
	{
		//在这里添加UI事件绑定
		EventDelegate.Add(m_enterGameBtn.m_button.onClick, OnClicked_EnterGame);
	}

	/// <summary>
	/// 点击退出按钮回调
	/// </summary>
	void OnClicked_Logout ()
	{
		Singleton<GameLogin>.Instance.Logout ();
	}

	/// <summary>
	/// 点击服务器按钮回调
	/// </summary>
	void OnClicked_ServerSelect ()
	{
		GameSystem.EventMgr.TriggerEvent (new GameEvent (EvtLogin.OpenServerList));
	}

	/// <summary>
	/// 点击进入游戏按钮回调
	/// </summary>
	void OnClicked_EnterGame ()
	{
		// Entering the game leaves this screen by switching the whole game state to MainHome, not
		// by raising an event.
		GameRoot.SwitchToState (EGameStateType.MainHome);
	}

	void OnClicked_Notice ()
	{
		GameSystem.EventMgr.TriggerEvent (new GameEvent (EvtLogin.OpenLoginNotice));
	}
	#endregion
}
