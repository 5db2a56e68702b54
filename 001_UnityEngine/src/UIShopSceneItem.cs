/*
 * Fills one shop list entry for a scene. FillData looks up the scene by the shop record's REWARD,
 * sets the icon and name, and applies the sale state. It wires the button to raise
 * ShowShopSceneDetail with the shop ID. The entry listens to UpdateSceneInfo from Awake until
 * OnDestroy and reapplies the sale state each time that event is raised. The handler reads the
 * records that FillData sets.
 */
using UnityEngine;
using TelmeDex;

public class UIShopSceneItem : UnityEngine.MonoBehaviour
{
    private SHOP_DATA m_shopItemData;

    private SCENES_DATA m_sceneData;

    public UITexture m_itemIcon;
        
    public UITexture m_dimaondIcon;

    public DaldanexButton m_detailBtn;

    public DaldanexLabel m_name;

    public DaldanexLabel m_btnLabel;

    public DaldanexLabel m_price;

    private void Awake()
    {
        SystemAddEvents();
    }

    private void OnDestroy()
    {
        SystemDetachEvents();
    }

    private void SystemAddEvents()
    {
        GameSystem.EventMgr.AddListener(GameEventID.PlayerData.UpdateSceneInfo, UpdateShopItemInfo);
    }

    private void SystemDetachEvents()
    {
        GameSystem.EventMgr.DetachListener(GameEventID.PlayerData.UpdateSceneInfo, UpdateShopItemInfo);
    }

    private void OnShopItemClick()
    {
        GameSystem.EventMgr.TriggerEvent(new GameEvent(GameEventID.UIBase.ShowShopSceneDetail, m_shopItemData.ID));
    }

    private bool UpdateShopItemInfo(IEvent evt = null)
    {
        switch (m_shopItemData.SELL)
        {
            case 1:
                {
                    // The scene counts as owned when the bag holds an item whose ID equals the
                    // scene's ID.
                    ObjItem objItem = Singleton<GameSaver>.Instance.Recoder.Bag.FindItem(m_sceneData.ID);
                    if (objItem == null)
                    {
                        OnSell();
                        return false;
                    }
                    Sold();
                    break;
                }
            case 2:
                NextSell();
                break;
        }
        return true;
    }

    public void FillData(SHOP_DATA shopItemData)
    {
        m_shopItemData = shopItemData;
        // Throws if REWARD has no entry in the scene table.
        m_sceneData = DICT_SCENES.Para[m_shopItemData.REWARD];
        m_itemIcon.mainTexture = ResLoader.Load<Texture>(m_sceneData.ICON);
        m_name.Text = m_shopItemData.NAME;
        // The sale state is applied at once, so the entry is correct before any UpdateSceneInfo
        // event.
        UpdateShopItemInfo();

        UIEventListener.Get(m_detailBtn.gameObject).onClick = delegate {
            OnShopItemClick();
        };
    }

    private void Sold()
    {
        m_btnLabel.Text = "已购买";
        m_btnLabel.gameObject.SetActive(true);
        m_price.gameObject.SetActive(false);
    }

    private void OnSell()
    {
        // If the spend item is not in the item table, the icon and price keep their old values but
        // are still shown.
        if (DICT_ITEMS.Para.TryGetValue(m_shopItemData.SPEND_ITEM, out ITEMS_DATA value))
        {
            m_dimaondIcon.mainTexture = ResLoader.Load<Texture>(value.ICON);
            m_price.Text = $" {m_shopItemData.PRICE} ";
        }
        m_btnLabel.gameObject.SetActive(false);
        m_price.gameObject.SetActive(true);
    }

    private void NextSell()
    {
        m_btnLabel.Text = $"敬请期待";
        m_btnLabel.gameObject.SetActive(true);
        m_price.gameObject.SetActive(false);
    }
}
