/*
 * Lists the stand-alone purchase items. On start it calls OnShowed directly, which copies every
 * value of DICT_PAY_STANDALONE into a list and has the scroll grid create one UIPayStandAloneItem
 * per entry. The event map is empty, so this fill on start is how the grid gets its content.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// UI实现, 逻辑╱UI交互。
/// </summary>
public class UIPayStandAlone : UIBase
{
	#region Components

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
		//do nothing
	}

	protected override void OnStarted ()
	{
		UIEvents ();
		// OnShowed is called directly with a null event; its body never reads the event, so null
		// is harmless here.
		OnShowed (null); 
	}

	protected override void OnDestroyed ()
	{
		//do nothing
	}

	protected override void OnShowed (IEvent evt)
	{

		var payItems = DICT_PAY_STANDALONE.Para;
		var payItemsList = new System.Collections.Generic.List<PAY_STANDALONE_DATA>();
		foreach (var item in payItems.Values)
		{
			payItemsList.Add(item);
		}
		m_payItemSg.CreateChildren<UIPayStandAloneItem>(payItemsList);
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
