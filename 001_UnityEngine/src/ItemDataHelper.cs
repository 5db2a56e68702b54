/*
 * Extension methods that treat a list of ItemData as a bag keyed by item id. AddItem adds to the
 * first entry with that id, creating one with count 0 when none exists. GetCount reads that entry
 * and returns 0 for an empty list or an absent id.
 */
using System.Collections.Generic;

public static class ItemDataHelper
{
	public static void AddItem(this List<ItemData> datas, ItemData itemData)
	{
		if (itemData != null)
		{
			datas.AddItem(itemData.m_id, itemData.m_count);
		}
	}

	public static void AddItem(this List<ItemData> datas, int id, double count)
	{
		if (datas == null)
		{
			datas = new List<ItemData>();
		}
		ItemData itemData = datas.Find((ItemData x) => x.m_id == id);
		if (itemData == null)
		{
			itemData = new ItemData(id, 0.0);
			datas.Add(itemData);
		}
		itemData.AddCount(count);
	}

	public static double GetCount(this List<ItemData> datas, int id)
	{
		if (datas == null || datas.Count == 0)
		{
			return 0.0;
		}
		ItemData itemData = datas.Find((ItemData x) => x.m_id == id);
		if (itemData == null)
		{
			return 0.0;
		}
		return itemData.m_count;
	}
}
