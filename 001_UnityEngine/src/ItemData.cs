/*
 * Holds a saved item id and count. Name, type, icon and atlas are excluded from XML and binary
 * serialization and are refilled from the item table by OnEnterGame. The id/count constructors
 * fill them at once. The parameterless constructor, which XmlSerializer needs, leaves them empty
 * until OnEnterGame runs.
 */
using System;
using System.Xml.Serialization;

[Serializable]
public class ItemData : ISaveData
{
	public int m_id;

	public double m_count;

	[XmlIgnore]
	[NonSerialized]
	public EItemType m_type;

	[XmlIgnore]
	[NonSerialized]
	public string m_name = string.Empty;

	[XmlIgnore]
	[NonSerialized]
	public string m_icon = string.Empty;

	[NonSerialized]
	[XmlIgnore]
	public string m_iconAtlas = string.Empty;

	public ItemData()
	{
	}

	public ItemData(ItemData itemData) : this(itemData.m_id, itemData.m_count)
	{
	}

	public ItemData(EItemId id, double count) : this((int)id, count)
	{
	}

	public ItemData(int id, double count)
	{
		this.m_id = id;
		this.m_count = count;
		this.OnEnterGame(0);
	}

	public void AddCount(double count)
	{
		// The sum is floored, so 2 plus 1.5 gives 3 and 5 plus -0.5 gives 4.
		this.m_count = Math.Floor(this.m_count + count);
	}

	public void OnFirstEnterGame()
	{
	}

	public void OnMorrowEnterGame()
	{
	}

	public void OnEnterGame(int offlineSeconds)
	{
		ITEMS_DATA iTEMS_DATA = null;
		// An id missing from the item table leaves the display fields unchanged.
		if (DICT_ITEMS.Para.TryGetValue(this.m_id, out iTEMS_DATA))
		{
			this.m_name = iTEMS_DATA.NAME;
			this.m_type = (EItemType)iTEMS_DATA.TYPE;
			this.m_icon = iTEMS_DATA.ICON;
			this.m_iconAtlas = iTEMS_DATA.ATLAS;
		}
	}
}
