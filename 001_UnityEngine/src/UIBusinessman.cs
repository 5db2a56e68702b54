/*
 * Drives the businessman order panel. It builds one order item per saved grid, keeps the refresh
 * button's look and price in step with the saved refresh state, and reacts to game events. The
 * reactions are refreshing items, playing sounds or starting order-complete animations. The data
 * it reads lives in the saved businessman system behind GameSaver's recorder. This class keeps
 * only its grid items and a cached count of completable orders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIBusinessman : UIBase, IInitSelf
{
	/// <summary>
	/// The last completable-order count seen; comparing the saved count against it tells
	/// UpdateItemCount when orders became completable.
	/// </summary>
	public int m_canCompleteOrderCount;

	/// <summary>
	/// Starts empty, so handlers that loop over it do nothing until InitSelf builds the items.
	/// </summary>
	public List<UIOrderGridItem> m_gridItems = new List<UIOrderGridItem>();

	public UIButtonListenEnoughMoney m_refreshBtn;

	public GameObject m_cantRefreshObj;

	public GameObject m_freeRefreshObj;

	public GameObject m_consumeRefreshObj;

	public TT2Grid m_grid;

	public UIBusinessmanTelephoneBtn m_btn;

	protected override void OnAwaked()
	{
		if (this.m_refreshBtn)
		{
			this.m_refreshBtn.AddListener(delegate
			{
				this.OnClicked_RefreshBusinessman();
			});
		}
	}

	protected override SysEventData[] GetUIEventMap()
	{
		return new SysEventData[]
		{
			new SysEventData(EEventType.UpdateRefreshBtn, new GameEventHandle(this.UpdateRefreshBtn)),
			new SysEventData(EEventType.RecreateBusinessman, new GameEventHandle(this.RecreateBusinessman)),
			new SysEventData(EEventType.UseBusinessmanSkill, new GameEventHandle(this.UseBusinessmanSkill)),
			new SysEventData(EEventType.UpdateItemCount, new GameEventHandle(this.UpdateItemCount)),
			new SysEventData(EEventType.UnlockNewBusinessman, new GameEventHandle(this.UnlockNewBusinessman))
		};
	}

	/// <summary>
	/// Exactly one of the three state objects is active, matching the saved state. Free and
	/// cannot-refresh show a price of 0 gold. Consume shows the current progress's required item
	/// and count.
	/// </summary>
	private bool UpdateRefreshBtn(IEvent evt = null)
	{
		ObjBusinessmanRefreshData.BusinessmanRefreshState refreshState = Singleton<GameSaver>.Instance.Recoder.m_businessmanSys.m_refreshData.RefreshState;
		TT2Helper.SetGameObjectActive(this.m_freeRefreshObj, refreshState == ObjBusinessmanRefreshData.BusinessmanRefreshState.free);
		TT2Helper.SetGameObjectActive(this.m_consumeRefreshObj, refreshState == ObjBusinessmanRefreshData.BusinessmanRefreshState.consume);
		TT2Helper.SetGameObjectActive(this.m_cantRefreshObj, refreshState == ObjBusinessmanRefreshData.BusinessmanRefreshState.cantRefresh);
		switch (refreshState)
		{
		case ObjBusinessmanRefreshData.BusinessmanRefreshState.free:
			this.m_refreshBtn.SetMoney(new ItemData(EItemId.gold, 0.0));
			break;
		case ObjBusinessmanRefreshData.BusinessmanRefreshState.consume:
		{
			ObjBusinessmanRefreshProgress currentProgress = Singleton<GameSaver>.Instance.Recoder.m_businessmanSys.m_refreshData.CurrentProgress;
			ItemData money = new ItemData(currentProgress.m_needItemId, (double)currentProgress.m_needItemCount);
			this.m_refreshBtn.SetMoney(money);
			break;
		}
		case ObjBusinessmanRefreshData.BusinessmanRefreshState.cantRefresh:
			this.m_refreshBtn.SetMoney(new ItemData(EItemId.gold, 0.0));
			break;
		}
		return true;
	}

	private void CreateAllGridItems()
	{
		// Null entries from CreateChildren are removed so later lookups can read item members.
		this.m_gridItems = this.m_grid.CreateChildren<UIOrderGridItem>(Singleton<GameSaver>.Instance.Recoder.m_businessmanSys.m_grid.m_gridDatas);
		this.m_gridItems.RemoveAll((UIOrderGridItem x) => x == null);
	}

	public void ShowBusinessman()
	{
		this.m_btn.ShowBusinessman();
	}

	public void HideBusinessman()
	{
		this.m_btn.HideBusinessman();
	}

	private bool UnlockNewBusinessman(IEvent evt = null)
	{
		CreateNewBusinessman_HandlerEventArgs createNewBusinessman_HandlerEventArgs = evt as CreateNewBusinessman_HandlerEventArgs;
		// The sound and the per-item update happen only when the event brings at least one
		// businessman or one grid.
		if ((createNewBusinessman_HandlerEventArgs.m_businessmanDatas != null && createNewBusinessman_HandlerEventArgs.m_businessmanDatas.Count > 0) || (createNewBusinessman_HandlerEventArgs.m_gridList != null && createNewBusinessman_HandlerEventArgs.m_gridList.Count > 0))
		{
			UnitySingleton<AudioClipManager>.Instance.PlayAudio(AudioClipScene.NewBusinessman);
			foreach (UIOrderGridItem current in this.m_gridItems)
			{
				current.UpdateOrderData();
			}
		}
		return true;
	}

	private bool UseBusinessmanSkill(IEvent evt = null)
	{
		this.m_btn.Reshow();
		this.UpdateAllItems();
		return true;
	}

	public void InitSelf()
	{
		this.m_btn.InitSelf();
		// Cached here so the first UpdateItemCount compares against the saved value, not zero.
		this.m_canCompleteOrderCount = Singleton<GameSaver>.Instance.Recoder.m_businessmanSys.m_order.m_canCompleteOrderCount;
		this.CreateAllGridItems();
		this.UpdateRefreshBtn(null);
	}

	public bool RecreateBusinessman(IEvent evt = null)
	{
		this.m_btn.Reshow();
		this.UpdateAllItems();
		return true;
	}

	private bool UpdateItemCount(IEvent evt)
	{
		if (this.m_btn.m_drawer.m_curState == UIDrawer.UIDrawerState.Hide)
		{
			this.m_btn.UpdatePhoneAnimator();
		}
		// Sound plays only on a rise: 2 to 3 completable orders plays it, while 3 to 2 only
		// updates the cache.
		if (this.m_canCompleteOrderCount != Singleton<GameSaver>.Instance.Recoder.m_businessmanSys.m_order.m_canCompleteOrderCount)
		{
			if (Singleton<GameSaver>.Instance.Recoder.m_businessmanSys.m_order.m_canCompleteOrderCount > this.m_canCompleteOrderCount)
			{
				UnitySingleton<AudioClipManager>.Instance.PlayAudio(AudioClipScene.OrderCanComplete);
			}
			this.m_canCompleteOrderCount = Singleton<GameSaver>.Instance.Recoder.m_businessmanSys.m_order.m_canCompleteOrderCount;
		}
		return true;
	}

	private void OnClicked_RefreshBusinessman()
	{
		// Outcomes other than the four handled below do nothing.
		BusinessmanRefreshRes businessmanRefreshRes = Singleton<GameSaver>.Instance.Recoder.m_businessmanSys.ClickRefreshBusinessman();
		switch (businessmanRefreshRes.m_res)
		{
		case BusinessmanRefreshRes.ERefreshRes.Success:
			// On success, the button is updated to the next refresh price, the items are rebuilt,
			// then the operation is reported and the saved refresh counter raised.
			this.UpdateRefreshBtn(null);
			this.RecreateBusinessman(null);
			TT2ControlCenter.Instance.PlayerOperation(EPlayerOperationType.RefreshBusinessman, 0, 1.0, null);
			Singleton<GameSaver>.Instance.Recoder.m_systemValue.RefreshBusinessmanTimes++;
			UnitySingleton<GameDataManager>.Instance.OnRefreshBusinessman();
			break;
		case BusinessmanRefreshRes.ERefreshRes.Fail:
			TT2Helper.ShowTips("刷新失败");
			break;
		case BusinessmanRefreshRes.ERefreshRes.WatchAd:
			// The ad and not-enough-resources outcomes only raise events for other listeners.
			GameSystem.EventMgr.TriggerEvent(new BusinessmanWatchAd_HandlerEventArgs());
			break;
		case BusinessmanRefreshRes.ERefreshRes.NotEnoughResources:
			GameSystem.EventMgr.TriggerEvent(new BusinessmanWatchAdRefresh_HandlerEventArgs());
			break;
		}
	}

	public UIOrderGridItem GetOrderGridItem()
	{
		// Returns the first item with both grid and order data, or null.
		if (this.m_gridItems != null && this.m_gridItems.Count > 0)
		{
			return this.m_gridItems.Find((UIOrderGridItem x) => x != null && x.m_gridData != null && x.m_orderData != null);
		}
		return null;
	}

	public int GetCurrentShowBubbleCount()
	{
		int bubbleCount = 0;
		return bubbleCount;
	}

	public void CompleteOrder(BusinessmanMgr_CompleteOrderRes res)
	{
		// With no new orders, nothing is animated, and skill orders are not reshown either.
		if (res == null || res.m_newOrderRes == null || res.m_newOrderRes.m_newOrderData == null || res.m_newOrderRes.m_newOrderData.Count <= 0)
		{
			return;
		}
		this.m_gridItems.RemoveAll((UIOrderGridItem x) => x == null);
		// Holds every order id already handled, from new and skill orders alike, so no id is
		// animated twice.
		List<int> animOrderIds = new List<int>();
		// Shared by every completion callback, so only the first animation to finish reshows the
		// skill orders.
		bool showSkillOrder = false;
		foreach (ObjOrderData i in res.m_newOrderRes.m_newOrderData)
		{
			if (!animOrderIds.Contains(i.m_orderId))
			{
				TT2Helper.AddItem(animOrderIds, i.m_orderId);
				UIOrderGridItem uIOrderGridItem = this.m_gridItems.Find((UIOrderGridItem x) => x != null && x.m_gridData != null && x.m_gridData.m_orderId == i.m_orderId);
				if (uIOrderGridItem != null)
				{
					uIOrderGridItem.CompleteOrder(delegate
					{
						if (!showSkillOrder)
						{
							showSkillOrder = true;
							if (res.m_newOrderRes.m_skillOrders != null && res.m_newOrderRes.m_skillOrders.Count > 0)
							{
								using (List<ObjOrderData>.Enumerator skillOrderEnumerator = res.m_newOrderRes.m_skillOrders.GetEnumerator())
								{
									while (skillOrderEnumerator.MoveNext())
									{
										ObjOrderData j = skillOrderEnumerator.Current;
										// Example: new orders 5 and 7 with skill orders 7 and 9.
										// The items for 5 and 7 play their completion, and when
										// the first one finishes, 7 is skipped while the item for
										// 9 is reshown and then updated.
										if (!animOrderIds.Contains(j.m_orderId))
										{
											TT2Helper.AddItem(animOrderIds, j.m_orderId);
											UIOrderGridItem skillItem = this.m_gridItems.Find((UIOrderGridItem x) => x != null && x.m_gridData != null && x.m_gridData.m_orderId == j.m_orderId);
											if (skillItem != null)
											{
												skillItem.Reshow(false, delegate
												{
													skillItem.UpdateOrderData();
												});
											}
										}
									}
								}
							}
						}
					});
				}
			}
		}
	}

	public void UpdateAllItems()
	{
		foreach (UIOrderGridItem current in this.m_gridItems)
		{
			if (current.m_gridData != null)
			{
				current.UpdateOrderData();
			}
		}
	}

	public void RecreateItem(UIOrderGridItem item)
	{
		// The saved system refreshes this item's grid and returns a list of changed grids, which
		// is matched below by grid id.
		List<ObjOrderGridData> refreshedGrids = Singleton<GameSaver>.Instance.Recoder.m_businessmanSys.RefreshOneGrid(item.m_gridData);
		if (this.m_btn.m_drawer.m_curState == UIDrawer.UIDrawerState.Hide)
		{
			this.m_btn.UpdatePhoneAnimator();
		}
		if (refreshedGrids != null && refreshedGrids.Count > 0)
		{
			using (List<ObjOrderGridData>.Enumerator enumerator = refreshedGrids.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					ObjOrderGridData i = enumerator.Current;
					// As in CompleteOrder, destroyed items and items with empty grid data are skipped.
					UIOrderGridItem gridItem = this.m_gridItems.Find((UIOrderGridItem x) => x != null && x.m_gridData != null && x.m_gridData.m_gridId == i.m_gridId);
					if (gridItem)
					{
						// Each matching item is reshown first and loads its new order data only
						// when the reshow completes.
						gridItem.Reshow(false, delegate
						{
							gridItem.UpdateOrderData();
						});
					}
				}
			}
		}
	}
}
