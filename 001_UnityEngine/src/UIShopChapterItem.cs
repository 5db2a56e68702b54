/*
 * One book entry in the shop list. FillData looks up the book row named by the shop row's REWARD,
 * shows its icon and name, sets the button state and makes the detail button raise
 * ShowChapterDetail with the shop ID. The state is recomputed on every RefreshItemDot. An on-sale
 * book reads as bought once all its opened chapters are bought and otherwise shows its price; a
 * coming-soon row shows placeholder text.
 */
using UnityEngine;

public class UIShopChapterItem : MonoBehaviour {
	public UITexture m_icon;
	public DaldanexLabel m_name;
	public DaldanexButton m_detailBtn;
	public DaldanexLabel m_dicountPrice;
	public DaldanexLabel m_originalPrice;
	SHOP_DATA m_shopItemData;
    BOOKS_DATA m_bookData;

	void Awake()
	{
		SystemAddEvents();
	}
	
	void OnDestroy()
	{
		SystemDetachEvents();
	}

    public void FillData(SHOP_DATA shopItemData)
    {
        //数据从SHOP表中来
        m_shopItemData = shopItemData;
        //图片、名字从小节表中来
        m_bookData = DICT_BOOKS.Para[m_shopItemData.REWARD];
        m_icon.mainTexture = ResLoader.Load<Texture>(m_bookData.ICON);
        m_name.Text = m_bookData.NAME;

        UpdateShopItemInfo();

        UIEventListener.Get(m_detailBtn.gameObject).onClick = (go) =>
       {
           OnShopItemClick();
       };
    }

    void OnShopItemClick()
    {
        GameSystem.EventMgr.TriggerEvent(new GameEvent(GameEventID.ShowChapterDetail, m_shopItemData.ID));
    }

	void SystemAddEvents()
    {
		GameSystem.EventMgr.AddListener(GameEventID.RefreshItemDot,UpdateShopItemInfo);
    }

    void SystemDetachEvents()
    {
		GameSystem.EventMgr.DetachListener(GameEventID.RefreshItemDot ,UpdateShopItemInfo);
    }

    /// <summary>
    /// SELL values other than OnSell and NextSell leave the button and price labels as they are.
    /// </summary>
    bool UpdateShopItemInfo(IEvent evt=null)
    {
        switch (m_shopItemData.SELL)
        {
            case (int)SellType.OnSell:
                if (AllChaptersHadBought())
                {
                    Sold();
                }
                else
                {
                    OnSell();
                }
                break;
            case (int)SellType.NextSell:
                NextSell();
                
                break;
            default:
                break;
        }
		return false;
    }

    /// <summary>
    /// Chapters with no save record are skipped, so a book whose chapters are all unopened counts
    /// as fully bought.
    /// </summary>
    private bool AllChaptersHadBought()
    {
        ObjChapter book;
        foreach (var item in m_bookData.CHAPTER_ID)
        {
            book = Singleton<GameSaver>.Instance.Recoder.FindChapter(item);
            //为null 证明该小节未开启
            if (book != null)
            {
                if (!book.Bought)
                {
                    return false;
                }
            }
        }
        return true;
       
    }

    void Sold()
    {
        m_detailBtn.Label.Text = "已购买";
        m_originalPrice.gameObject.SetActive(false);
        m_dicountPrice.gameObject.SetActive(false);
    }
    void OnSell()
    {
        // A DISCOUNT_PRICE of 0 means no discount, and the price goes on the button: PRICE 6 gives
        // "￥6.00". Otherwise the button text is cleared and both price labels are shown, with the
        // original price struck through.
        bool discount = !(m_shopItemData.DISCOUNT_PRICE == 0);
        if (discount)
        {
            m_detailBtn.Label.Text = "";
            m_originalPrice.Text = string.Format("[s]原价 ￥{0:f2}[/s]", m_shopItemData.PRICE);
            m_dicountPrice.Text = string.Format("优惠折扣价 ￥{0:f2} ", m_shopItemData.DISCOUNT_PRICE);
        }
        else
        {
            m_detailBtn.Label.Text = string.Format("￥{0:f2} ", m_shopItemData.PRICE);
        }
        m_originalPrice.gameObject.SetActive(discount);
        m_dicountPrice.gameObject.SetActive(discount);
    }
    void NextSell()
    {
        m_detailBtn.Label.Text = "敬请期待";
        m_originalPrice.gameObject.SetActive(false);
        m_dicountPrice.gameObject.SetActive(false);
    }
  
}
