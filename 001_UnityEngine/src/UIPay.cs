/*
 * A payment screen that shows itself as soon as it wakes and fills a scroll grid with one
 * UIPayItem per entry of the DICT_PAY table. The pay button builds a CSReqPay request body and
 * sends it through NetSys. The submit button passes a GameParams record to
 * GameLogin.SubmitGameData.
 */
using UnityEngine;
using UnityEngine.UI;
using csproto;
using TelmeDex;

/// <summary>
/// UI实现, 逻辑╱UI交互。
/// </summary>
public class UIPay : UIBase
{
	#region Components

	public DaldanexButton m_payBtn;

	public DaldanexButton m_submitRoleDataBtn;

	public DaldanexScrollGrid m_payItemSg;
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
		};
	}

	#endregion

	#region LifeCircle

	protected override void OnAwaked ()
	{
		// Show is called from OnAwaked, before OnStarted binds the buttons, so the grid is filled
		// on wake.
		Show (null);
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
		// Only the dictionary's values are copied into the list, in the dictionary's enumeration
		// order; the keys are dropped, and the grid gets one item per entry.
		var payItems =  DICT_PAY.Para;
		var payItemsList = new System.Collections.Generic.List<PAY_DATA>();
		foreach (var item in payItems.Values)
		{
			payItemsList.Add(item);
		}
		m_payItemSg.CreateChildren<UIPayItem>(payItemsList);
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
		EventDelegate.Add(m_payBtn.m_button.onClick, OnClicked_Pay);

		EventDelegate.Add(m_submitRoleDataBtn.m_button.onClick, OnClicked_SubmitRoleData);
	}

	/// <summary>
	/// 点击Pay回调
	/// </summary>
	void OnClicked_Pay ()
	{
		CSMsgReqBody body = new CSMsgReqBody ();
		// Construct takes the request type and returns the message ID, which SendMsg needs along
		// with the body; the Pay fields are filled only after this call.
		int iMsgID = body.Construct (typeof (CSReqPay));
		
		body.Pay.ProductID = "30000002"; //道具ID 可以根据、具体游戏配置
		body.Pay.ProductPrice = 6;

		GameSystem.NetSys.SendMsg (body, iMsgID, 0);

	}

	/// <summary>
	/// 点击SubmitRoleData回调
	/// </summary>
	void OnClicked_SubmitRoleData ()
	{
		// Every field of the submitted record is a literal set here, not read from player state.
		GameParams param = new GameParams ()
		{
			DataType = 0,
			RoleID = "aaa",
			RoleName = "bbb",
			RoleLevel = "100",
			ServerID = 0,
			ServerName = "",
			MoneyNum = 1000,
			RoleCreateTime = "",
			RoleLevelUpTime = ""
		};


		Singleton<GameLogin>.Instance.SubmitGameData (param);
	}

	#endregion


}
