/*
 * Server selection. UIServerList opens on OpenServerList, shows its popup and turns each zone from
 * GameLogin into a tab named after that zone. Switching tabs maps the tab index back to the zone's
 * ID, and UIServerListContent then fills its grid with that zone's servers, handing each item the
 * zone ID as well. The tab index is set to 0 on every open.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class UIServerListContent : MonoBehaviour
{
	#region Components
	public DaldanexScrollGrid m_serverItems;
	#endregion

	public void SetContent (int zoneID)
	{
		GameServer[] servers = Singleton<GameLogin>.Instance.GetServersByZoneID (zoneID);
		// When GameLogin returns no server array for the zone, the grid is left as it was.
		if (servers != null)
		{
			// Each item takes its zone ID as user data, as the grid hands it on after FillData.
			m_serverItems.CreateChildren<UIServerListItem> (servers, new List<object> { zoneID });
		}
	}
}

/// <summary>
/// UI实现, 逻辑╱UI交互。
/// </summary>
public class UIServerList : UIBase
{
	#region Components
	public DaldanexTabSimple m_zoneTab;
	public UIServerListContent m_serverListContent;
	public DaldanexPopFrameSimple m_popup;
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
			new SysEventData (EvtLogin.OpenServerList, Show),
			new SysEventData (EvtLogin.ClostServerList, Hide),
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
		m_popup.Show ();
		GameZone[] zones = Singleton<GameLogin>.Instance.GetZones ();
		if (zones != null)
		{
			List<string> zoneNames = new List<string> ();
			foreach (GameZone zone in zones)
			{
				zoneNames.Add (zone.Name);
			}
			m_zoneTab.SetTabs<UIServerListTab> (zoneNames);
			// The lambda captures this call's zones array, and the tab names were added in a
			// foreach over that same array, so tab index i always means zones[i].
			m_zoneTab.onSwitch = (index) =>
			{
				int zoneID = zones[index].Id;
				m_serverListContent.SetContent (zoneID);
			};
			m_zoneTab.Index = 0;
		}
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
