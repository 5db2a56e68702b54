/*
 * Holds the shop list. TypeShop groups the SHOP_DATA rows by TYPE into a dictionary.
 * ChangeShopType clears the grid, instantiates one item prefab per row of the selected type and
 * repositions the grid. TypeShop must run first, as UIShop does, because the lookup reads the
 * dictionary it fills. Each row becomes a scene, book, tile package or diamond item according to
 * its TYPE, and is filled, parented under the grid and activated.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIShopContent : MonoBehaviour
{
    public DaldanexScrollGrid m_shopScrollGrid;
    public UIShopSceneItem m_sceneItemPrefab;
    public UIShopChapterItem m_chapterItemPrefab;
    public UIShopTilePackageItem m_tilePackageItemPrefab;
    public UIShopDiamondItem m_diamondItemPrefab;
    /// <summary>
    /// Keyed by shop TYPE. Every type seen gets a list even when none of its rows qualify, so
    /// ChangeShopType finds an empty list rather than a missing key.
    /// </summary>
    Dictionary<int, List<SHOP_DATA>> m_shopDataDict = new Dictionary<int, List<SHOP_DATA>>();
    public void TypeShop()
    {
        // Cleared first so that opening the shop again rebuilds the lists from the current save
        // state.
        m_shopDataDict.Clear();
        foreach (SHOP_DATA shopData in DICT_SHOP.Para.Values)
        {
            if (!m_shopDataDict.ContainsKey(shopData.TYPE))
            {
                m_shopDataDict.Add(shopData.TYPE,new List<SHOP_DATA>());
            }
            //在售的全部拉进去
            if (shopData.SELL == 1)
            {
                m_shopDataDict[shopData.TYPE].Add(shopData);
            }
            else if (shopData.SELL == 2)//计划售卖的如果是本书的话先判定是否有其他关联的书籍,如果有，则需完成其他关联的书籍
            {
                // Only books (TYPE 1) get this check; planned rows of other types are left out.
                if (shopData.TYPE == 1)
                {
                    BOOKS_DATA bookData = DICT_BOOKS.Para[shopData.REWARD];
                    int[] needCompleteBooks = bookData.CHAPTER_ID;
                    // Only the book's first chapter is checked, and a first chapter id of 0 leaves
                    // the book out.
                    int needCompleteBook = needCompleteBooks[0];
                    if (needCompleteBook != 0)
                    {
                        CHAPTER_DATA chapterData = DICT_CHAPTER.Para[needCompleteBook];
                        // The book is listed only when the chapter its first chapter requires is
                        // completed, so a planned book whose first chapter requires chapter 12
                        // appears once chapter 12 is completed. A REQUIRE of 0 leaves the book
                        // out.
                        int needCompleteChapter = chapterData.REQUIRE;
                        if (needCompleteChapter != 0)
                        {
                            ObjChapter ch = Singleton<GameSaver>.Instance.Recoder.FindChapter(needCompleteChapter);
                            if (ch.Completed)
                            {
                                m_shopDataDict[shopData.TYPE].Add(shopData);
                            }
                        }
                    }

                    
                }
            }
        }

    }



    /// <summary>
    /// Tab indexes start at 0 while types start at 1, so tab 0 shows type 1. An index of -1 becomes
    /// 0 and fills the grid with every type's rows. Any other resulting type must be a key in
    /// m_shopDataDict, or the lookup throws.
    /// </summary>
    public void ChangeShopType(int index)
    {
        // Old items are destroyed before new ones are added, so switching tabs does not stack
        // lists.
        NGUITools.DestroyChildren(m_shopScrollGrid.m_grid.transform);
        index = index + 1;
        switch (index)
        {
            case 0:
                List<SHOP_DATA> shopList = new List<SHOP_DATA>();
                foreach (List<SHOP_DATA> items in m_shopDataDict.Values)
                {
                    CreateShopItems(items);
                }
                break;
            default:
                CreateShopItems(m_shopDataDict[index]);
                break;
        }
        ResetGridPostion();
    }

    /// <summary>
    /// Repositions the grid to its current children, then resets the scroll view to match.
    /// </summary>
    public void ResetGridPostion()
    {
        m_shopScrollGrid.m_grid.Reposition();

        m_shopScrollGrid.m_scrollView.ResetPosition();
       
        Debugger.LogWarning("[rook] After ResetGridPostion@ShopContent");
    }


    /// <summary>
    /// Rows whose TYPE matches no ShopItemType case create nothing.
    /// </summary>
    void CreateShopItems(List<SHOP_DATA> shopDatas)
    {
        foreach (SHOP_DATA shopItemData in shopDatas)
        {
            switch (shopItemData.TYPE)
            {
                case (int)ShopItemType.Book:
                    CreateShopChapterItem(shopItemData);
                    break;
                case (int)ShopItemType.TilePackage:
                    CreateShopTilePackageItem(shopItemData);
                    break;
                case (int)ShopItemType.Scene:
                    CreateShopSceneItem(shopItemData);
                    break;
                case (int)ShopItemType.Diamond:
                    CreateShopDiamondItem(shopItemData);
                    break;
                default:
                    break;
            }
        }
    }

    void CreateShopDiamondItem(SHOP_DATA shopData)
    {
        UIShopDiamondItem diamondItem = Instantiate(m_diamondItemPrefab);
        diamondItem.FillData(shopData);
        // Parented after FillData, with the scale then reset to one, because setting
        // transform.parent keeps the prefab's world scale.
        diamondItem.transform.parent = m_shopScrollGrid.m_grid.transform;
        diamondItem.transform.localScale = Vector3.one;
        diamondItem.gameObject.SetActive(true);
    }

    void CreateShopChapterItem(SHOP_DATA shopData)
    {
        UIShopChapterItem chapterItem = Instantiate(m_chapterItemPrefab);
        chapterItem.FillData(shopData);
        chapterItem.transform.parent = m_shopScrollGrid.m_grid.transform;
        chapterItem.transform.localScale = Vector3.one;
        chapterItem.gameObject.SetActive(true);
    }


    void CreateShopTilePackageItem(SHOP_DATA shopData)
    {
        UIShopTilePackageItem chapterItem = Instantiate(m_tilePackageItemPrefab);
        chapterItem.FillData(shopData);
        chapterItem.transform.parent = m_shopScrollGrid.m_grid.transform;
        chapterItem.transform.localScale = Vector3.one;
        chapterItem.gameObject.SetActive(true);
    }

    void CreateShopSceneItem(SHOP_DATA shopData)
    {
        UIShopSceneItem sceneItem = Instantiate(m_sceneItemPrefab);
        sceneItem.FillData(shopData);
        sceneItem.transform.parent = m_shopScrollGrid.m_grid.transform;
        sceneItem.transform.localScale = Vector3.one;
        sceneItem.gameObject.SetActive(true);
    }

}
