/*
 * Carries a list of shop items in an UpdateCSGameShopItem event, the event UIBottomIcon listens
 * for.
 */
using System.Collections.Generic;

public class UpdateCSGameShopItem_HandlerEventArgs : GameEvent
{
    public List<ObjShopItem> m_shopItems;

    public UpdateCSGameShopItem_HandlerEventArgs(List<ObjShopItem> shopDatas):base(EEventType.UpdateCSGameShopItem)
    {
        m_shopItems = shopDatas;
    }
}
