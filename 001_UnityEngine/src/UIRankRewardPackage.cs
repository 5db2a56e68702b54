/*
 * Shows one season gift as its name and a grid of its reward IDs, each listed once in first-seen
 * order: rewards 5, 5, 7 give rows 5 and 7.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using csproto;

public class UIRankRewardPackage: ScrollGridItem
{
	#region MyRegion
	public DaldanexLabel m_name;
	public DaldanexScrollGrid m_rankRewardScrollGrid;
	#endregion

	private CSSeasonGiftInfo m_gift;

	public override void FillData(IList datas, int index)
	{
		m_gift = (CSSeasonGiftInfo)datas[index];

		m_name.Text = m_gift.giftName;
		
		List<int> ids = new List<int>();
		foreach(uint id in m_gift.rewards)
		{
			if(!ids.Contains((int)id))
			{
				ids.Add((int)id);
			}
		}

		m_rankRewardScrollGrid.CreateChildren<UIRankRewardItem>(ids);
	}
}
