/*
 * Card list item that looks up the card's table entry and shows its level, name, sell price and
 * icon. A card below max level also shows the next level's sell-price gain and its exp against the
 * upgrade count. A max-level card gets empty texts and a hidden next-level text. If the card id is
 * missing from the table, nothing is updated.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class UIItemCardIconItem : UIPrefab
{
	[NonSerialized]
	public ObjItemCard m_itemCard;
	public Text m_lv;
	public Text m_nameTx;
	public Text m_priceTx;
	public Image m_itemIcon;
	public Text m_nextLevelPriceUp;
	public Text		m_itemCardProgress;
	public Text		m_nextLevelTxObj;
	public Slider	m_buildingCardSlider;


	protected override void SetData_Inherit(IList datas, int index)
	{
		// The as cast leaves m_itemCard null for any entry that is not an ObjItemCard.
		this.m_itemCard = (datas[index] as ObjItemCard);
		ITEMS_CARD_DATA cardData = null;
		if (!DICT_ITEMS_CARD.Para.TryGetValue(this.m_itemCard.m_cardId, out cardData))
		{
			return;
		}
		TT2Helper.SetText(this.m_lv, (double)cardData.LEVEL);
		TT2Helper.SetText(this.m_nameTx, cardData.NAME);
		TT2Helper.SetText(this.m_priceTx, (double)cardData.BUSINESS_SELL_PRICE);
		TT2Helper.LoadSprite(this.m_itemIcon, cardData.ICON, cardData.ATLAS);
		bool isMaxLevel = TT2Helper.ItemCardIsMaxLevel(this.m_itemCard.m_cardId);
		TT2Helper.SetGameObjectActive(this.m_nextLevelTxObj, !isMaxLevel);
		if (!isMaxLevel)
		{
			int nextCardId = TT2Helper.ItemCardGetNextLevelCardId(this.m_itemCard.m_cardId);
			ITEMS_CARD_DATA nextCardData = null;
			if (DICT_ITEMS_CARD.Para.TryGetValue(nextCardId, out nextCardData))
			{
				// Shows the sell-price gain, e.g. 120 next level against 100 now gives "+20".
				TT2Helper.SetText(this.m_nextLevelPriceUp, string.Format("售价:+{0}", nextCardData.BUSINESS_SELL_PRICE - cardData.BUSINESS_SELL_PRICE));
			}
			TT2Helper.SetText(this.m_itemCardProgress, string.Format("{0}/{1}", this.m_itemCard.m_exp, cardData.UPGRADE_CARD_COUNT));
		}
		else
		{
			TT2Helper.SetText(this.m_nextLevelPriceUp,string.Empty);
			TT2Helper.SetText(this.m_itemCardProgress, string.Empty);
		}
		// The slider value comes straight from the card's ExpSlider, for max-level cards too.
		TT2Helper.SetValue(this.m_buildingCardSlider, m_itemCard.ExpSlider);
	}
}
