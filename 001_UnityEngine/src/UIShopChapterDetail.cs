/*
 * Detail panel for a book sold for real money. A show event carries the product ID; the shop
 * entry's REWARD names the book, and the SELL value picks the on-sale, already-bought or
 * coming-soon layout. Buying rejects guests, shows a waiting popup and hands the shop entry to
 * PayBase. On success its callback marks every chapter of the book as bought, then refreshes scene
 * info, requests a UI close and hides the panel.
 */
using csproto;
using System;
using UnityEngine;
using UnityEngine.Purchasing;

public class UIShopChapterDetail : UIBase
{

    public DaldanexLabel m_title;
    public DaldanexLabel m_description;
    public DaldanexLabel m_discount;           //折扣价容器
    public DaldanexLabel m_originalPrice;      //原价容器

    public DaldanexButton m_buyBtn;
    public UIButton m_cancelBtn;



    private SHOP_DATA m_shopItemData;
    private BOOKS_DATA m_bookData;

    private string m_orderID = "";

    protected override SysEventData[] GetUIEventMap()
    {
        return new SysEventData[]{
            new SysEventData( ((int)GameEventID.UIBase.ShowShopCharpterDetail), Show),     //用于显示商品的详细信息
                        new SysEventData ( CSProtoExtension.GetProtocolID(typeof(csproto.CSResUpdateBuyRecord)), HandleResponseUpdateBuyRecord),
        };
    }



    protected override void OnStarted()
    {
        Hide();
        UIEvents();
    }

    private void UIEvents()
    {
        UIEventListener.Get(m_buyBtn.gameObject).onClick = OnClick_Buyproduct;
        UIEventListener.Get(m_cancelBtn.gameObject).onClick = OnClick_CloseDetail;
    }


    private void OnClick_Buyproduct(GameObject go = null)
    {
        // Guests are turned away before the waiting popup is shown.
        if (Singleton<GamePlayer>.Instance.IsGuest)
        {
            Debugger.LogWarning("[jdoe] 当前游客登陆，不可购买该商品");
            EventMgr.TriggerEvent(new GameEvent((int)GameEventID.UI.ShowPopHintMsg, "当前游客登陆，不可购买该商品！"));
            return;
        }


        EventMgr.TriggerEvent(new GameEvent((int)GameEventID.UI.ShowPopWaiting, "正在支付，请稍后"));


        //调用内购购买item

        Singleton<PayBase>.Instance.Purchase(m_shopItemData, PayCallBack);


    }

    private void OnClick_CloseDetail(GameObject go)
    {
        Hide();
    }

    /// <summary>
    /// The refresh, UI close and Hide run on both outcomes. Chapters are only marked bought when
    /// result is true, and msg is what gets reported to ChargeSuccess.
    /// </summary>
    private void PayCallBack(bool result, string msg)
    {
        if (result)
        {

            foreach (var chapterID in m_bookData.CHAPTER_ID)
            {
                var chapterData = GameSaver.Instance.Recoder.FindChapter(chapterID);
                chapterData.ChapterBougth();
            } 
            GameDataManager.Instance.ChargeSuccess(msg);

        }
        EventMgr.TriggerEvent(new GameEvent((int)GameEventID.PlayerData.UpdateSceneInfo));
        EventMgr.TriggerEvent(new GameEvent((int)GameEventID.UI.UIClose));
        Hide();
    }

    private void BuyCallback(bool result, Product product)
    {
        Debugger.Log("buy result {0}", result);
        // The store product ID string is parsed as an integer and must match the shop entry ID
        // before any chapters are marked bought.
        if (result && Convert.ToInt32(product.definition.id) == m_shopItemData.ID)
        {
            foreach (var chapterID in m_bookData.CHAPTER_ID)
            {
                var chapterData = GameSaver.Instance.Recoder.FindChapter(chapterID);
                chapterData.ChapterBougth();
            }
            GameDataManager.Instance.ChargeSuccess(m_orderID);
        }
        EventMgr.TriggerEvent(new GameEvent((int)GameEventID.PlayerData.UpdateSceneInfo));
        EventMgr.TriggerEvent(new GameEvent((int)GameEventID.UI.UIClose));
        Hide();
    }


    /// <summary>
    /// 更新买家购买记录的回调
    /// </summary>
    /// <param name="evt"></param>
    /// <returns></returns>
    private bool HandleResponseUpdateBuyRecord(IEvent evt)
    {
        Debugger.LogDebug("<color=#FFFF00> [jdoe] HandleResponseUpdateBuyRecord  更新购买记录回调 </color>");
        return true;
    }



    protected override void OnShowed(IEvent evt = null)
    {
        // The event parameter is a product ID, converted to int and used as the DICT_SHOP key.
        int productID = System.Convert.ToInt32(evt.GetParam1());
        m_shopItemData = DICT_SHOP.Para[productID];

        m_bookData = DICT_BOOKS.Para[m_shopItemData.REWARD];

        m_title.Text = m_bookData.NAME;
        m_description.Text = m_bookData.DESCRIPTION;

        // SELL 1 means the shelf is open and the layout depends on ownership; 2 shows the
        // coming-soon layout. Other values change nothing, leaving the button and prices as the
        // last show set them.
        switch (m_shopItemData.SELL)
        {
            case 1:
                //货架上架时间
                if (!AllChaptersHadBought())
                {
                    //章节没有购买
                    BookOnSales();
                }
                else
                {
                    //章节已经购买了

                    BookSold();
                }
                break;

            case 2:

                //货架上架时间之后  
                BookNextSell();
                break;

            default:
                break;
        }

    }

    protected override void OnHided(IEvent evt = null)
    {
        EventMgr.TriggerEvent(new GameEvent((int)GameEventID.UI.UIClose));
    }



    private bool AllChaptersHadBought()
    {
        // Chapters missing from the record count as bought, and a book with no chapters counts as
        // fully bought, so it shows the bought layout.
        foreach (var id in m_bookData.CHAPTER_ID)
        {
            var chapterData = GameSaver.Instance.Recoder.FindChapter(id);
            if (chapterData != null && !chapterData.Bought)
            {
                return false;
            }
        }
        return true;
    }

    private void BookSold()
    {
        // Both the visual state and the collider are turned off, so the button neither looks nor
        // acts clickable.
        m_buyBtn.GetComponent<UIButton>().SetState(UIButtonColor.State.Disabled, true);
        m_buyBtn.GetComponent<Collider>().enabled = false;
        m_buyBtn.Label.Text = "已购买";

        //隐藏折扣价和原价
        m_discount.gameObject.SetActive(false);
        m_originalPrice.gameObject.SetActive(false);

    }
    /// <summary>
    /// 可以出售
    /// </summary>
    private void BookOnSales()
    {
        m_buyBtn.GetComponent<UIButton>().SetState(UIButtonColor.State.Normal, true);
        m_buyBtn.GetComponent<Collider>().enabled = true;

        // Example: DISCOUNT_PRICE 6 and PRICE 12 give the labels ￥6.00 and a struck-through
        // ￥12.00, with an empty button label. DISCOUNT_PRICE 0 instead puts ￥ 12.00 on the button.
        bool DisPriceSwitch = (m_shopItemData.DISCOUNT_PRICE == 0 ? false : true); //判断是否存在折扣价格，默认没有折扣价格

        if (DisPriceSwitch)
        {
            m_discount.gameObject.SetActive(true);
            m_originalPrice.gameObject.SetActive(true);
            m_discount.Text = string.Format("限时优惠 ￥{0:f2}", m_shopItemData.DISCOUNT_PRICE);
            // [s] and [-] are NGUI markup that strike through the original price.
            m_originalPrice.Text = string.Format("[s]原价 ￥{0:f2}[-]", m_shopItemData.PRICE);
            m_buyBtn.Label.Text = "";
        }
        else
        {
            m_buyBtn.Label.Text = string.Format("￥ {0:f2}", m_shopItemData.PRICE);
        }
        //设置显示和隐藏折扣价和原价
        m_discount.gameObject.SetActive(DisPriceSwitch);
        m_originalPrice.gameObject.SetActive(DisPriceSwitch);
    }

    private void BookNextSell()
    {
        // Disabled like the bought layout, but with a coming-soon label and both price labels
        // hidden.
        m_buyBtn.GetComponent<UIButton>().SetState(UIButtonColor.State.Disabled, true);
        m_buyBtn.GetComponent<Collider>().enabled = false;
        m_originalPrice.gameObject.SetActive(false);

        m_buyBtn.Label.Text = string.Format("敬请期待");
        m_discount.gameObject.SetActive(false);
    }


}
