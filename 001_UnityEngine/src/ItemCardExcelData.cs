/*
 * Plain data linking an item id to its card kind, card ids and upgrade card.
 */
using System.Collections.Generic;

public class ItemCardExcelData
{
	public int m_itemId;

	public int m_itemCardKindId;

	public List<int> m_itemCardIds;

	public int m_upgradeCardId;
}
