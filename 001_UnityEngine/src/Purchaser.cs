/*
 * Wraps Unity IAP for the shop. Start turns every shop table row whose SPEND_ITEM is 0 into a
 * ShopItem, registers each one under the Google Play store name and starts UnityPurchasing.
 * OnInitialized then keeps the controller and extension provider in static fields. BuyProductID
 * saves the caller's callback in PurchaseCallback and starts a purchase; the store answers later
 * through ProcessPurchase or OnPurchaseFailed, which pass the outcome to that saved callback. A
 * recognised purchase is also sent to the game server as a buy record, and restores run through
 * the Apple extension and are announced with a ProductsRestored event.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;
using System.Collections.Generic;

/// <summary>
/// Pairs a shop row's ID, as a string, with its product type; the same string is used as both the
/// product id and the store-specific id when products are registered.
/// </summary>
public class ShopItem
{
    public string m_id;
    public ProductType m_shopType;

    public ShopItem(SHOP_DATA shopData)
    {
        m_id = shopData.ID.ToString();
        // The cast uses PRODUCT_TYPE's integer directly as the enum value, so the table has to use
        // the IAP ProductType numbering.
        m_shopType = (ProductType)shopData.PRODUCT_TYPE;
    }
}

public class Purchaser : MonoBehaviour, IStoreListener
{
    public static string kProductIDConsumable = "consumable";
    public static string kProductIDNonConsumable = "nonconsumable";
    public static string kProductIDSubscription = "subscription";

    /// <summary>
    /// Static, so they outlive this component; Start skips building the list and initialising again
    /// once a controller exists, and IsInitialized needs both fields to be set.
    /// </summary>
    private static IStoreController m_StoreController;
    private static IExtensionProvider m_StoreExtensionProvider;
    private static Action<bool> RestoreCallback;
    /// <summary>
    /// ProcessPurchase matches purchased products against this list by id, so a purchase is
    /// recognised only if its id was added here in Start.
    /// </summary>
    private List<ShopItem> m_productList = new List<ShopItem>();
    [HideInInspector]
    public static Purchaser Instance { get; private set; }

    /// <summary>
    /// Called by Unity IAP after UnityPurchasing.Initialize succeeds; until then IsInitialized is
    /// false and BuyProductID fails at once.
    /// </summary>
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        Debugger.Log("OnInitialized: PASS");
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;
    }

    /// <summary>
    /// Only logs, and the static fields stay null, so later BuyProductID calls report failure
    /// through their callback.
    /// </summary>
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debugger.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }

    /// <summary>
    /// Holds the callback from the most recent BuyProductID; each new purchase replaces it, and
    /// both the success and the failure path report to it.
    /// </summary>
    Action<bool,Product> PurchaseCallback;
    /// <summary>
    /// With no saved callback, the only UI response to the failure is hiding the paying mask.
    /// </summary>
    public void OnPurchaseFailed(Product product, PurchaseFailureReason p)
    {
        Debugger.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, p));
        if (PurchaseCallback!=null)
        {
            Debugger.Log("[rook] 购买失败回调");
            PurchaseCallback(false,product);
        }else
        {
            Debugger.Log("[rook] 购买失败没有可用的回调方法");
            GameSystem.EventMgr.TriggerEvent(new GameEvent(GameEventID.HidePayingMask));
        }
    }

    /// <summary>
    /// Looks up the purchased product's id in m_productList. A match sends the buy record to the
    /// server and passes true to the callback; no match passes false. Complete is returned in both
    /// cases, so the store treats the transaction as finished either way.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        bool result = false;
        Product product = args.purchasedProduct;
        string receipt = product.receipt;
       Debugger.Log(string.Format("[rook] ProcessPurchase:  product: {0}   hasReceipt : {1}  receipt = {2}", product.definition.id, product.hasReceipt, receipt));

        ShopItem shopItem = m_productList.Find(x => x.m_id == product.definition.id);
        if (shopItem != null)
        {
            result = true;
            Debugger.Log("[rook] ProcessPurchase: Success!!");
            Debugger.Log("[rook] ProcessPurchase transactionID = {0}  storeSpecificId = {1}", args.purchasedProduct.transactionID, args.purchasedProduct.definition.storeSpecificId);
            GooglePurchaseData gpData = new GooglePurchaseData(receipt);
            SendReqUpdateBuyRecord(product);
        }
        else
        {
           result = false;
            Debugger.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", product.definition.id));
        }
        Debugger.Log("[fenn]result PurchaseCallback is null {0}", PurchaseCallback == null);
        if (PurchaseCallback!=null)
        {
            PurchaseCallback(result, product);
        }
        return PurchaseProcessingResult.Complete;
    }

    /// <summary>
    /// Sends one CSReqUpdateBuyRecord carrying the product id parsed as an integer, count 1, the
    /// localized price, the transaction id and the receipt. Convert.ToInt32 needs a numeric id, for
    /// example "1001" becomes 1001; the ids come from SHOP_DATA.ID.ToString().
    /// </summary>
    void SendReqUpdateBuyRecord(Product product)
    {
        int itemID = Convert.ToInt32(product.definition.id);
        float rmb = (float)product.metadata.localizedPrice;
        csproto.CSMsgReqBody reqBody = new csproto.CSMsgReqBody();
        // Construct is given the request type and returns the message id that SendMsg needs
        // alongside reqBody.
        int msgID = csproto.CSProtoExtension.Construct(reqBody, typeof(csproto.CSReqUpdateBuyRecord));
        csproto.CSGameBuyRecordInfo buyRecord = new csproto.CSGameBuyRecordInfo();
        buyRecord.id = (uint)itemID;
        buyRecord.count = 1;
        buyRecord.rmb = rmb;
        buyRecord.orderID = product.transactionID;
        buyRecord.receipt = product.receipt;
        reqBody.UpdateBuyRecord.buyRecord = buyRecord;

        GameSystem.NetSys.SendMsg(reqBody, msgID);
    }

    /// <summary>
    /// Only a Purchaser that starts while the static controller is still null reads the shop table
    /// and initialises the store. Instance is set in every case, so UIShop reaches the most
    /// recently started Purchaser.
    /// </summary>
    void Start()
    {
        if (m_StoreController == null)
        {
            
            foreach (var shopData in DICT_SHOP.Para.Values)
            {
                int chargeItem =  shopData.SPEND_ITEM;
                if (chargeItem == 0)
                {
                    m_productList.Add(new ShopItem(shopData));
                }
            }
            InitializePurchasing();
        }

        Instance = this;

    }

    void Update()
    {
    }

  

    /// <summary>
    /// Returns early once initialised. Otherwise each ShopItem is added with its id mapped to the
    /// Google Play store name, and Initialize is called with this object as listener, so the result
    /// arrives later through OnInitialized or OnInitializeFailed.
    /// </summary>
    public void InitializePurchasing()
    {
        if (IsInitialized())
        {
            return;
        }

        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
	    string storeName = "";
        storeName = GooglePlay.Name;
        Debugger.LogDebug("[rook] InitializePurchasing storeName = {0}", storeName);
        foreach (ShopItem item in m_productList)
	  {
            builder.AddProduct(item.m_id, item.m_shopType, new IDs()
        {
              {item.m_id, storeName }
            });
            Debugger.LogDebug("初始化商品 ID:{0}  shopType = {1}", item.m_id, item.m_shopType);
        }

        UnityPurchasing.Initialize(this, builder);
        Debugger.Log("InitializePurchasing");

    }


    private bool IsInitialized()
    {
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }


    /// <summary>
    /// These three pass the currently saved PurchaseCallback back in, so they reuse whatever
    /// callback the previous purchase set.
    /// </summary>
    public void BuyConsumable()
    {
        BuyProductID(kProductIDConsumable, PurchaseCallback);
    }

    public void BuyNonConsumable()
    {
        BuyProductID(kProductIDNonConsumable, PurchaseCallback);
    }

    public void BuySubscription()
    {
        BuyProductID(kProductIDSubscription, PurchaseCallback);
    }

    /// <summary>
    /// Saves the callback first, so the later store events report to it. It fails synchronously
    /// with (false, null) when the store is not initialised, or when the product is unknown or
    /// unavailable. On those paths the callback is invoked without a null check, so callers must
    /// pass one.
    /// </summary>
    public void BuyProductID(String productId, Action<bool,Product> callback)
    {
        Debugger.Log("[fenn]BuyProductID callback is Null ？ {0}", callback == null);
        PurchaseCallback = callback;
        if (IsInitialized())
        {
            Product product = m_StoreController.products.WithID(productId);
            if (product != null && product.availableToPurchase)
            {
                Debugger.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                m_StoreController.InitiatePurchase(product);
            }
            else
            {
                Debugger.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
                PurchaseCallback(false, null);

            }
        }
        else
        {
            Debugger.Log("BuyProductID FAIL. Not initialized.");
            PurchaseCallback(false, null);
        }
    }


    /// <summary>
    /// Only iPhone and macOS players use the Apple extension, and its bool result reaches UIShop as
    /// a ProductsRestored event. Other platforms get a message box naming the platform and have the
    /// paying mask hidden.
    /// </summary>
    public void RestorePurchases()
    {
        if (!IsInitialized())
        {
            Debugger.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }

        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            Debugger.Log("RestorePurchases started ...");
            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
            apple.RestoreTransactions((result) => {
                Debugger.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
                GameSystem.EventMgr.TriggerEvent(new GameEvent(GameEventID.ProductsRestored, result));
            });
        }
        else
        {
            string restoreErrorString = string.Format("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
            Debugger.Log(restoreErrorString);
            GameSystem.EventMgr.TriggerEvent(new GameEvent(GameEventID.MessageBox, restoreErrorString));
            GameSystem.EventMgr.TriggerEvent(new GameEvent(GameEventID.HidePayingMask));
        }
    }

    /// <summary>
    /// Scans all store products for one whose id equals productID as a string and returns its
    /// hasReceipt. Returns false when the store is not initialised or when no product matches.
    /// </summary>
    public bool CheckProductHadBougth(int productID)
    {
        if (m_StoreController!=null)
        {
            foreach (Product item in m_StoreController.products.all)
            {
                if (String.Equals(item.definition.id,productID.ToString()))
                {
                    return item.hasReceipt;
                }
            }
        }
        return false;
    }
}
