/*
 * Tab button for one shop type. FillData reads the type row at the given index, shows its name,
 * gathers every SHOP_DATA row of that type and refreshes the red dot. The dot is refreshed again
 * on each RefreshItemDot event and stays shown until the type's content is fully owned. The check
 * depends on the type ID: 1 means books, 2 tile packages and 3 scenes, and any other ID always
 * shows the dot.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TabShopButton : DaldanexTabItem 
{
	public DaldanexLabel m_btnLabel;
	public UIRedDot m_redDot;
	SHOP_TYPE_DATA m_shopTypeData;
    List<SHOP_DATA> m_shopDatas;
	
	/// <summary>
	/// The listener is added in Awake and removed in OnDestroy, so it lives as long as the button.
	/// </summary>
	void Awake()
	{
        GameSystem.EventMgr.AddListener(GameEventID.RefreshItemDot, UpdateRedDot);
	}
	
	void OnDestroy()
	{
        GameSystem.EventMgr.DetachListener(GameEventID.RefreshItemDot, UpdateRedDot);
	}
	
	public override void FillData(IList data, int index)
	{
        m_shopDatas = new List<SHOP_DATA>();
		m_shopTypeData = (SHOP_TYPE_DATA)data[index];
		m_btnLabel.Text = m_shopTypeData.NAME;
        foreach (SHOP_DATA item in DICT_SHOP.Para.Values)
        {
            if (item.TYPE == m_shopTypeData.ID)
            {
                m_shopDatas.Add(item);
            }
        }
        UpdateRedDot();
	}

    /// <summary>
    /// Returns false as the event handler result; the default parameter lets FillData call it
    /// directly.
    /// </summary>
    bool UpdateRedDot(IEvent evt = null)
    {
        bool allBought =false ;
        switch (m_shopTypeData.ID)
        {
            case 1:
                allBought = CheckAllBooksBought();
                break;
            case 2:
                allBought = CheckAllTilePackagesBought();
                break;
            case 3:
                allBought = CheckAllSceneBougth();
                break;
            default:
                break;
        }

        if (!allBought)
        {
            m_redDot.ShowRedDot();
        }
        else
        {
            m_redDot.HideRedDot();
        }
        return false;
    }


    /// <summary>
    /// Every chapter of every book of this type must be recorded as bought. FindChapter's result is
    /// read without a null check, so each listed chapter id must exist in the save record.
    /// </summary>
    bool CheckAllBooksBought()
    {
        foreach (var shopData in m_shopDatas)
        {
            int[] booksID = DICT_BOOKS.Para[shopData.REWARD].CHAPTER_ID;
            //避免第一本书后续本书的购买红点影响第一本书的红点
            foreach (int item in booksID)
            {
                ObjChapter ch = Singleton<GameSaver>.Instance.Recoder.FindChapter(item);
                if (!ch.Bought)
                {
                    return false;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Each gift REWARD entry is split on ':' and only the part before it is parsed, so "2001:3"
    /// gives item 2001. A shop row with no gift entry is skipped and counts as owned, and the first
    /// missing item returns false.
    /// </summary>
    bool CheckAllTilePackagesBought()
    {
        //每个礼包的判定找到对应的礼包数据  检查其中的物品时候都获得
        foreach (var shopData in m_shopDatas)
        {
            GIFT_DATA gd = null;
            if (DICT_GIFT.Para.TryGetValue(shopData.REWARD, out gd))
            {
                string[] itemStrs = gd.REWARD;
                int[] items = new int[itemStrs.Length];
                for (int i = 0; i < itemStrs.Length; i++)
                {
                    string[] item = itemStrs[i].Split(':');
                    items[i] = int.Parse(item[0]);
                }

                foreach (int itemId in items)
                {
                    if (Singleton<GameSaver>.Instance.Recoder.FindItemInBag(itemId) == null)
                    {
                        return false;
                    }
                }
            }          
        }
        return true;
    }

    /// <summary>
    /// Treats each row's REWARD as an item id and returns false at the first one not in the bag.
    /// </summary>
    public bool CheckAllSceneBougth()
    {
        foreach (var shopData in m_shopDatas)
        {
            int sceneId = shopData.REWARD;
            if (Singleton<GameSaver>.Instance.Recoder.FindItemInBag(sceneId) == null)
            {
                return false;
            }
        }
        return true;
    }

}
