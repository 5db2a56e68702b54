/*
 * Payment singleton. The constructor subscribes Pay to CSResPay responses and the finalizer
 * detaches it. PayInit must store login parameters before Pay can do anything. When the response's
 * Result is 1, Pay combines the server's order detail with those parameters and hands the result
 * to GameLogin.Pay; any other result goes through PayFailed. Purchase is a separate route through
 * the Purchaser store.
 */
using csproto;

public class PayBase : Singleton<PayBase>, IPaySDKInterface
{
    private LoginParams m_loginParam;
    /// <summary>
    /// PayFailed invokes this once and then clears it, so a second failure finds it null and only
    /// logs.
    /// </summary>
    private System.Action<bool, string> m_payCallBack;

    public LoginParams Param
    {
        get
        {
            return m_loginParam;
        }
        set
        {
            m_loginParam = value;
        }
    }

    public PayBase()
    {
        GameSystem.EventMgr.AddListener(typeof(CSResPay).GetProtocolID(), Pay);
    }

    ~PayBase()
    {
        GameSystem.EventMgr.DetachListener(typeof(CSResPay).GetProtocolID(), Pay);
    }

    public void PayInit(LoginParams param)
    {
        m_loginParam = param;
    }

    public void PaySuccess()
    {
        Debugger.Log("PaySuccess!");
    }

    public void PayFailed(string msg)
    {
        Debugger.Log("PayFailed msg = {0}", msg);

        if (m_payCallBack != null)
        {
            m_payCallBack(false, msg);
        }

        m_payCallBack = null;
    }

    // puzzle: a shop item bought through the store (Purchaser, Unity IAP); the callback gets the result and the
    // purchase's transaction id
    public void Purchase(SHOP_DATA shopData, System.Action<bool, string> callBack)
    {
        // Without a store the callback gets (false, null) at once.
        if (Purchaser.Instance == null)
        {
            Debugger.LogError("[PayBase] no store");
            callBack(false, null);
            return;
        }
        // The store product ID is the shop ID as text, e.g. 12 gives "12". The callback gets the
        // product's transactionID, or null when no product comes back.
        Purchaser.Instance.BuyProductID(shopData.ID.ToString(), (result, product) =>
            callBack(result, product != null ? product.transactionID : null));
    }

    bool Pay(IEvent evt)
    {
        // Without PayInit there are no login parameters, so the response is dropped and false is
        // returned.
        if (m_loginParam == null)
        {
            Debugger.LogError("登陆数据为空，无法支付！");
            return false;
        }

        // The event must be a NetEvent carrying a CSMsgResponse, otherwise these casts throw
        // InvalidCastException.
        NetEvent netEvt = (NetEvent)evt;
        CSMsgResBody body = ((CSMsgResponse)netEvt.GetParam1()).Body;
        CSResPay pay = body.Pay;

        // Only a Result of 1 proceeds to payment; every other value fails with a "product ID does
        // not exist" message.
        if (pay.Result == 1)
        {
            CSPayInfo detail = pay.Detail;
            string productID = detail.ProductID.ToString();

            PayParams param = new PayParams()
            {
                ProductID = productID,
                ProductName = "aaa",
                ProductDesc = "aaa xxx",
                Price = 6,
                BuyNum = 1,
                CoinNum = 0,
                ServerID = "",
                ServerName = "",
                RoleID = "",
                RoleName = "",
                RoleLevel = 1,
                Vip = "",
                OrderID = detail.OrderID,
                Extension = detail.Extension,
                U8ID = m_loginParam.U8ID,
                SDKUserID = m_loginParam.SDKUserID
            };

            // Order ID and extension come from the server, and U8ID and SDKUserID come from the
            // stored login parameters.
            Singleton<GameLogin>.Instance.Pay(param);
            return true;
        }

        PayFailed("商品ID不存在");
        return true;
    }
}
