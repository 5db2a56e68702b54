/*
 * Popup for a businessman order. OnShowed takes the clicked order and grid from the event, places
 * the panel, fills the needed goods, reward and total price, and enables the button only when the
 * order can complete. The button handler added in OnStarted asks the control center to complete
 * the order. On success it fires an item-fly event and one reduce event per needed item, then
 * hides; otherwise it shows a tip. Update hides the popup on a left click outside it, unless the
 * click lands under a teacher mask.
 */
using UnityEngine;
using UnityEngine.UI;

public class Popout_Businessman : PopoutBase
{
	public	GameObject		m_panelObj;
	public	TT2Grid			m_needGoodsSr;
	public	UIItem			m_rewardItem;
	public	Button			m_completeBtn;
	public	Text			m_totalPriceTx;

	public CheckClickBlankArea  m_clickBlankAreaChecker;
	private Vector3				m_position;
	private ObjOrderData		m_orderData;
	private ObjOrderGridData	m_gridData;

	protected override void OnStarted()
	{
		base.OnStarted();
		// Reapplies the position OnShowed stored in m_position.
		this.m_panelObj.transform.position = this.m_position;
		this.m_completeBtn.onClick.AddListener(delegate
		{
			// Ignores clicks before OnShowed has supplied an order.
			if (this.m_orderData == null)
			{
				return;
			}
			BusinessmanMgr_CompleteOrderRes completeOrderRes = TT2ControlCenter.Instance.CompleteOrder(this.m_gridData.m_gridId, this.m_orderData.m_orderId);
			if (completeOrderRes.m_completeOrderRes)
			{
				GameSystem.EventMgr.TriggerEvent(new UIItemFly_HandlerEventArgs(this.m_completeBtn.transform.position, null, m_rewardItem.m_data, EAddItemType.ui));
				UnitySingleton<AudioClipManager>.Instance.PlayAudio(AudioClipScene.Businessman_Sell);
				// Each needed-goods row raises its own reduce event, using the row's RectTransform
				// as the source point.
				foreach (var item in this.m_needGoodsSr.GetChildren<UIBusinessmanPopout_NeedItem>())
				{
					GameSystem.EventMgr.TriggerEvent(new ReduceItem_HandlerEventArgs(null, new ItemData(item.NeedItemID, item.NeedItemCount), item.GetComponent<RectTransform>()));
				}
				this.Hide(null);
			}
			else
			{
				TT2Helper.ShowTips("没有足够的商品");
				UnitySingleton<AudioClipManager>.Instance.PlayAudio(AudioClipScene.Resources_NoEnough);
			}
		});
	}

	void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			GameObject currentRayObj = TT2Helper.GetCurrentRayObj();
			// A click that hits no UI object closes the popup.
			if (currentRayObj == null)
			{
				this.Hide(null);
			}
			else
			{
				var component = currentRayObj.GetComponentInParent<Popout_Businessman>();
				// Clicks inside this popup keep it open.
				if (component != null)
				{
					return;
				}
				else {

					var check = currentRayObj.GetComponentInParent<UITeacherMask_Base>();
					if (check != null)
					{
						return;
					}
					var orderIcon = currentRayObj.GetComponentInParent<UIOrderGridItem>();
					if (orderIcon != null && orderIcon.m_gridData != null)
					{
						this.Hide(null);
					}
					else
					{
						this.Hide(null);
					}
				}
			}
		}

	}

	protected override void OnShowed(IEvent evt)
	{
		base.OnShowed(evt);
		// Expects a ClickOrder_HandlerEventArgs; any other event leaves clickOrderArgs null.
		ClickOrder_HandlerEventArgs clickOrderArgs = evt as ClickOrder_HandlerEventArgs;
		this.m_orderData = clickOrderArgs.m_data;
		this.m_gridData = clickOrderArgs.m_gridData;
		this.m_panelObj.transform.position = this.m_position = clickOrderArgs.m_businessmanPos;
		if (this.m_needGoodsSr)
		{
			this.m_needGoodsSr.CreateChildren(this.m_orderData.m_needItems);
		}
		if (this.m_rewardItem != null)
		{
			this.m_rewardItem.SetData(new ItemData(EItemId.gold, this.m_orderData.GetEarnAmount()));
		}
		TT2Helper.SetText(this.m_totalPriceTx, this.m_orderData.GetEarnAmount());
		if (this.m_completeBtn)
		{
			this.m_completeBtn.interactable = this.m_orderData.m_canComplete;
		}
	}
}
