/*
 * One row of the businessman's needed goods. It shows the item icon, the bag count against the
 * needed count, the base and current single price, and an up or down price marker. NeedItemID and
 * NeedItemCount give the popup the row's item for its reduce events and return 0 before data is
 * set.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class UIBusinessmanPopout_NeedItem : UIPrefab
{
	public int NeedItemID
	{
		get
		{
			if (m_data != null)
			{ 
				return m_data.m_itemId;
			}
			return 0;
		}
	}

	public double NeedItemCount
	{
		get
		{
			if (m_data != null)
			{
				return m_data.m_needItemCount;
			}
			return 0;
		}
	}
	[NonSerialized]
	private ObjOrderNeedItem	m_data;
	public	Image				m_icon;
	public	UICountCompareTx	m_countTx;
	public	Text				m_basePrice;
	public	Text				m_sellPrice;
	public	Image				m_priceRise;
	public	Image				m_priceReduce;
	
	protected override void SetData_Inherit(IList datas, int index)
	{
		m_data = (ObjOrderNeedItem)datas[index];
		TT2Helper.PrefabIcon prefabIcon = TT2Helper.GetPrefabIcon(m_data.m_itemId);
		TT2Helper.LoadSprite(m_icon,prefabIcon.m_iconName, prefabIcon.m_iconAtlas);
		// Left shows what the bag holds, right what the order needs, so a shortfall is coloured by
		// UICountCompareTx.
		this.m_countTx.SetCount(Singleton<GameSaver>.Instance.Recoder.m_bag.GetItemCount(m_data.m_itemId), m_data.m_needItemCount);
		TT2Helper.SetText(m_basePrice, m_data.m_baseSinglePrice);
		TT2Helper.SetText(m_sellPrice, m_data.m_singlePrice);
		// Neither marker shows when the price state is neither Up nor Down.
		TT2Helper.SetGameObjectActive(m_priceRise.gameObject, m_data.PriceState == EOrderPriceState.Up);
		TT2Helper.SetGameObjectActive(m_priceReduce.gameObject, m_data.PriceState == EOrderPriceState.Down);


	}
}
