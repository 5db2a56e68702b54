/*
 * Dialog for rewards just received. It is hidden on start and opened by the reward-receive dialog
 * event. On showing it rebuilds its grid from the event's CSItemInfo list, and the confirm button
 * hides it again.
 */
using UnityEngine;
using System.Collections.Generic;
using csproto;

public class UIRankRewardReceive : UIBase
{
	#region 配置数据
	public DaldanexIcon m_rewardPrefab;
	public UIGrid m_grid;
	public UIButton m_confirmBtn;
	#endregion

	#region 临时数据
	List<CSItemInfo> m_data;
	#endregion

	//-----------------------------------------------------------
	// Function:  GetUIEventMap
	//
	// ** 注册系统消息，通常是界面显示、关闭或者更新信息
	//-----------------------------------------------------------
	protected override SysEventData[] GetUIEventMap ()
	{
		return new SysEventData[] {
			new SysEventData (DaldanexEvents.UI_MAPEDITOR_RANK_REWARD_RECEIVE_DIALOG_SHOW, Show)
		};
	}
	
	//-----------------------------------------------------------
	// Function:  OnStarted
	//
	// ** 界面从关闭到显示的第一帧会调用OnStarted
	//-----------------------------------------------------------
	protected override void OnStarted ()
	{
		Hide();
		UIEvent();
	}
	
	void UIEvent ()
	{
		UIEventListener.Get(m_confirmBtn.gameObject).onClick = OnClick_HidePopFrame;
	}

	void OnClick_HidePopFrame(GameObject go)
	{
		Hide();
	}
	
	//-----------------------------------------------------------
	// Function:  OnShowed
	//
	// ** 界面从关闭到显示的最后一帧，会系统调用OnShowed
	//-----------------------------------------------------------
	protected override void OnShowed (IEvent evt = null)
	{
		m_data = (List<CSItemInfo>)evt.GetParam1();
		// Old icons are removed first, so an empty or null list leaves the grid empty before the
		// dialog hides.
		NGUITools.DestroyChildren(m_grid.transform);
		if (m_data == null || m_data.Count <= 0)
		{
			Hide();
			return;
		}
		
		TILE_PREFAB_DATA tilePrefabData;
		ITEMS_DATA itemsData;
		// Each ID is looked up in the tile prefab table first, then in the items table. An ID
		// found in neither gets no icon.
		foreach(CSItemInfo itemInfo in m_data)
		{
			tilePrefabData = null;
			if (DICT_TILE_PREFAB.Para.TryGetValue((int)itemInfo.id, out tilePrefabData))
			{
				CreateRewardItem(tilePrefabData.NAME, tilePrefabData.ICON, (int)itemInfo.count, m_grid.transform);
				continue;
			}
			
			itemsData = null;
			if (DICT_ITEMS.Para.TryGetValue((int)itemInfo.id, out itemsData))
			{
				CreateRewardItem(itemsData.NAME, itemsData.ICON, (int)itemInfo.count, m_grid.transform);
				continue;
			}
		}

		m_grid.Reposition();
	}
	
	void CreateRewardItem(string name, string iconPath, int count, Transform grid)
	{
		DaldanexIcon reward = Instantiate(m_rewardPrefab) as DaldanexIcon;
		reward.Name = name;
		reward.Count = count;
		reward.IconPath = iconPath;
		reward.gameObject.SetActive(true);
		reward.transform.parent = grid;
		reward.transform.localScale = Vector3.one;
		
		// A count of one or less hides the count label, so a single item shows only its icon and
		// name.
		if (count <= 1)
		{
			reward.m_countLabel.gameObject.SetActive(false);
		}
	}
}
