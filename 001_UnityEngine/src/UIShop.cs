/*
 * Shop screen that reacts to show, hide, restore and paying-mask events. When shown, it builds one
 * tab per shop type, has UIShopContent group the shop rows, routes tab switches to ChangeShopType
 * and selects the first tab. The restore button appears only on iPhone and macOS players. A
 * restore raises the paying mask, and the ProductsRestored result hides it, shows a success or
 * failure tip and asks every listener to refresh its red dots.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIShop : UIBase {
	public UIButton m_restoreBtn;
	public DaldanexTabSimple m_shopTab;
	public DaldanexTitleTips m_tips;
	public UIPanel m_payingMask;
	public DaldanexLabel m_maskLabel;

    string m_restoreSuccessTipsString = "恢复购买成功！";
    string m_restoreFailTipsString = "恢复购买失败！";
	protected override SysEventData[] GetUIEventMap()
	{
		return new SysEventData[]
		{
			new SysEventData(GameEventID.HideShop, Hide),
			new SysEventData(GameEventID.ShowShop, Show),
			new SysEventData(GameEventID.ProductsRestored, ShowRestoreTips),
			new SysEventData(GameEventID.ShowPayingMask,ShowPayingMask),
			new SysEventData(GameEventID.HidePayingMask,HidePayingMask)
		};
	}
	
	protected override void OnStarted()
	{
		UIEvents();
	}
	
	void UIEvents()
	{
		m_restoreBtn.gameObject.SetActive(Application.platform == RuntimePlatform.IPhonePlayer
			|| Application.platform == RuntimePlatform.OSXPlayer);
		EventDelegate.Set(m_restoreBtn.onClick, OnClick_Restore);
	}

	void OnClick_Restore()
	{
		// Guest accounts get a message box and no restore.
		if (Singleton<GamePlayer>.Instance.IsGuest)
		{
			GameSystem.EventMgr.TriggerEvent(new GameEvent(GameEventID.MessageBox, "当前为游客账号，不可进行此操作"));
			return;
		}

		GameSystem.EventMgr.TriggerEvent(new GameEvent(GameEventID.ShowPayingMask, "正在恢复购买"));
		Purchaser.Instance.RestorePurchases();
	}

	
	bool ShowPayingMask(IEvent evt)
	{
		// The mask text is the event's first parameter, or a default waiting text when that
		// parameter is null.
		string text = evt.GetParam1()!=null?evt.GetParam1().ToString():"请稍后";
		m_maskLabel.Text = text;
		this.m_payingMask.gameObject.SetActive(true);
		return false;
	}

	bool HidePayingMask(IEvent evt)
	{
		this.m_payingMask.gameObject.SetActive(false);
		return false;
	}

    bool ShowRestoreTips(IEvent evt)
    {
		//Close Mask
		GameSystem.EventMgr.TriggerEvent(new GameEvent(GameEventID.HidePayingMask));

        // The unboxing cast expects the bool that RestorePurchases sends as the first parameter.
        bool restoreResult = (bool)evt.GetParam1();
        if (restoreResult)
        {
            m_tips.TipsText = m_restoreSuccessTipsString;
        }
        else
        {
            m_tips.TipsText = m_restoreFailTipsString;
        }
        m_tips.Show();
        //刷新所有红点
        GameSystem.EventMgr.TriggerEvent(new GameEvent(GameEventID.RefreshItemDot));
        return true;
    }

    protected override void OnShowed(IEvent evt = null)
    {
		List<SHOP_TYPE_DATA> shopTypes  =  new List<SHOP_TYPE_DATA>();
		
		foreach (var item in DICT_SHOP_TYPE.Para)
		{
			shopTypes.Add(item.Value);
		}
		
		m_shopTab.SetTabs<TabShopButton>(shopTypes);
		
        UIShopContent shopContent = m_shopTab.m_content.GetComponent<UIShopContent>();
		shopContent.TypeShop();
        // The switch handler is attached before Index is set to 0.
        m_shopTab.onSwitch = shopContent.ChangeShopType;
		m_shopTab.Index = 0;
    }

	public void ResetContentPosition()
	{
		UIShopContent shopContent = m_shopTab.m_content.GetComponent<UIShopContent>();
		shopContent.ResetGridPostion();
	}

}
