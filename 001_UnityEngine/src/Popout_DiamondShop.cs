/*
 * Runs the diamond building shop popup. On show it lists building series as tabs, with unlocked
 * ones first, and broadcasts a series selection that this popup, each tab icon and the combination
 * panel all receive. Selecting a series shows either its research entry and building list, or a
 * lock overlay with the unlock text, and it resets the buy button. Selecting a building prices it
 * from the building card table through a shared static cache, and the buy button is enabled only
 * when the bag holds enough of the needed item. Buying spends the items, adds a diamond card to
 * the random building shop and closes the popup.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Popout_DiamondShop : PopoutBase
{
    public UIResearchItem m_researchItem;
    public TT2ScrollRect m_buildingTypeSr;

    public UIBuildingItemList m_buildingList;

    public Button m_buyBuildingBtn;

    public UIItem m_price;

    public Image m_lockObj;
    public Text m_lockText;

    /// <summary>
    /// Passed to the research item's Select. It is set from the second parameter of the series
    /// selection event and is false when that parameter is absent; OnShowed passes true when the
    /// popup is opened with Show_DiamondShop_Args.
    /// </summary>
    private bool m_showSelectUI = false;

    [HideInInspector]
    public int m_selectBuildingSeriesID;
    [HideInInspector]
    public List<UIBuildingTypeIcon> m_buildingTypes;

    /// <summary>
    /// Static, so the price cache is shared by every instance of the popup. Entries are added
    /// lazily and never removed.
    /// </summary>
    static Dictionary<int, ItemData> m_buildingPrices;

    /// <summary>
    /// Returns the cost of a building bought with diamonds: the NEED_ITEM and NEED_COUNT of the
    /// first DICT_BUILDING_CARD entry with TYPE 3 and the given building ID. An ID with no such
    /// card is cached as zero crystal, so later lookups return that entry without scanning the
    /// table again.
    /// </summary>
    ItemData GetBuildingPrice(int buildingID)
    {
        if (m_buildingPrices == null)
            m_buildingPrices = new Dictionary<int, ItemData>();

        if (!m_buildingPrices.ContainsKey(buildingID))
        {
            bool valid = false;
            foreach (var cardData in DICT_BUILDING_CARD.Para.Values)
                if (3 == cardData.TYPE && cardData.BUILDING_ID == buildingID)
                {
                    m_buildingPrices.Add(buildingID, new ItemData(cardData.NEED_ITEM, cardData.NEED_COUNT));
                    valid = true;
                    break;
                }

            if (!valid)
                m_buildingPrices.Add(buildingID, new ItemData(EItemId.crystal, 0));
        }

        return m_buildingPrices[buildingID];
    }

    /// <summary>
    /// Binds the two diamond building UI events to handlers. UIBuildingTypeIcon and
    /// UIBuildingTypeCombination also receive the series selection event through their own
    /// listeners.
    /// </summary>
    protected override SysEventData[] GetUIEventMap()
    {
        return new SysEventData[] {
            new SysEventData((int)GameEventType.SelectBuildingTypeInDiamondBuildingUI, OnSelectBuildingType),
            new SysEventData((int)GameEventType.SelectBuildingInDiamondBuildingUI, OnSelectBuilding),
        };
    }

    protected override void OnAwaked()
    {
        base.OnAwaked();
    }

    /// <summary>
    /// 点击建筑类型组
    /// </summary>
    bool OnSelectBuildingType(IEvent evt)
    {
        // Param1 is the series ID. Param2 is optional; a tab click sends none, which clears
        // m_showSelectUI.
        m_selectBuildingSeriesID = (int)evt.GetParam1();

        if (evt.GetParam2() != null)
            m_showSelectUI = (bool)evt.GetParam2();
        else
            m_showSelectUI = false;

        // Puts the price and buy button back into the no-selection state before the new series is
        // drawn, so the button stays disabled until a building is chosen.
        OnSelectBuilding(null);

        this.ChangeType();
        return false;
    }


    /// <summary>
    /// 设置建筑按钮的显示
    /// </summary>
    bool OnSelectBuilding(IEvent evt = null)
    {
        // 按钮显示
        int id = evt != null ? (int)evt.GetParam1() : 0;

        // Param1 of the event is the building ID. With no event the ID is 0, which never enables
        // the button. Example: a price of 50 of an item with only 30 in the bag grays the price
        // and disables the button.
        m_price.SetData(GetBuildingPrice(id));
        bool valid = (id != 0) && Singleton<GameSaver>.Instance.Recoder.m_bag.GetItemCount(m_price.m_data.m_id) >= m_price.m_data.m_count;

        m_price.SetUIGray(!valid);
        m_buyBuildingBtn.interactable = valid;

        return false;
    }

    protected override void OnStarted()
    {
        base.OnStarted();

        // 建筑购买按钮
        this.m_buyBuildingBtn.onClick.AddListener(OnClick_BuyBuilding);

        // Runs once after the click listener is attached, so the button starts disabled with
        // nothing selected.
        this.OnSelectBuilding(null);
    }

    void OnClick_BuyBuilding()
    {
        // The purchase uses the building list's own selection, not the ID last passed to
        // OnSelectBuilding.
        if (this.m_buildingList.SelectBuildingID == 0)
        {
            TT2Helper.ShowTips("没有选中建筑");
            return;
        }

        // Matches TYPE 3 cards of the selected building, the same rule GetBuildingPrice uses for
        // the displayed price.
        foreach (var buildingCardData in DICT_BUILDING_CARD.Para.Values)
        {
            if (3 == buildingCardData.TYPE && buildingCardData.BUILDING_ID == this.m_buildingList.SelectBuildingID)
            {
                // The count is checked first so that a shortfall shows a tip naming the missing
                // item. The card is created only when ReduceItem reports success.
                if (Singleton<GameSaver>.Instance.Recoder.m_bag.GetItemCount(buildingCardData.NEED_ITEM) >= buildingCardData.NEED_COUNT)
                {
                    if (Singleton<GameSaver>.Instance.Recoder.m_bag.ReduceItem(buildingCardData.NEED_ITEM, buildingCardData.NEED_COUNT))
                    {
                        //将购买的建筑加在建筑队列中
                        ObjBuildingCard objBuildingCard = new ObjBuildingCard
                        {
                            m_buildingID = buildingCardData.BUILDING_ID,
                            m_cardType = EBuildingCardType.Diamond,
                            m_price = new ItemData(buildingCardData.NEED_ITEM, 0),
                        };
                        //添加卡牌格子，同时创建卡牌
                        ObjRandomBuildingCard objRandomCard = Singleton<GameSaver>.Instance.Recoder.m_randomBuildingShop.AddSpecifiedCard(objBuildingCard);
                        // The card added to the shop keeps the needed item but with a count of 0,
                        // and it is handed straight to the ChosenCardDrag event.
                        GameSystem.EventMgr.TriggerEvent(new GameEvent((int)GameEventType.ChosenCardDrag, objRandomCard));

                        UnitySingleton<GameDataManager>.Instance.OnBuyBuildingWithDiamond(buildingCardData.BUILDING_ID);

                        // Closes the popup after a successful purchase.
                        this.Hide(null);
                    }
                }
                else
                {
                    // 提示购买所需道具不足
                    TT2Helper.ShowTips(string.Format("{0}不足", TT2Helper.GetPrefabName(buildingCardData.NEED_ITEM)));
                }
            }
        }
    }

    protected override void OnShowed(IEvent evt)
    {
        base.OnShowed(evt);

        // Only series of TYPE 2 or 3 are listed, and each one goes into the unlocked or locked
        // group according to TT2Helper's unlock list.
        List<int> unlockSeriesIds = new List<int>();
        List<int> lockSeriesIds = new List<int>();
        List<int> unlockedIds = TT2Helper.GetUnlockBuildingSeriesIds();

        //区分已解锁和未解锁建筑组
        foreach (var item in DICT_BUILDING_TYPE_ID.Para.Values)
        {
            //只有材料工厂，生产工厂，采集者建筑可以解锁
            if (item.TYPE == 2 || item.TYPE == 3)
            {
                if (unlockedIds.Contains(item.ID))
                {
                    unlockSeriesIds.Add(item.ID);
                }
                else
                {
                    lockSeriesIds.Add(item.ID);
                }
            }
        }

        //按解锁等级排序
        unlockSeriesIds.Sort((x, y) => TT2Helper.GetBuildingTypeUnlockLevel(x).CompareTo(TT2Helper.GetBuildingTypeUnlockLevel(y)));
        // Both groups are sorted by unlock level and the locked group is appended, so unlocked
        // tabs come first. Example: unlocked levels 5 and 1 plus locked level 3 give the order 1,
        // 5, 3.
        lockSeriesIds.Sort((x, y) => TT2Helper.GetBuildingTypeUnlockLevel(x).CompareTo(TT2Helper.GetBuildingTypeUnlockLevel(y)));

        unlockSeriesIds.AddRange(lockSeriesIds);
        //收集建筑类型按钮
        m_buildingTypes = m_buildingTypeSr.CreateChildren<UIBuildingTypeIcon>(unlockSeriesIds);
        // Icons whose series ID is 0 are dropped. The default selection below takes the first
        // remaining icon, so at least one must remain.
        m_buildingTypes.RemoveAll(x => x.m_buildingSeriesID == 0);

        // 设置选择建筑类型按钮，显示第一个建筑类型
        int defaultSeriesId = m_buildingTypes[0].m_buildingSeriesID;
        // clickArrow becomes true only when the show event carries a parameter and is a
        // Show_DiamondShop_Args. That case also selects the args' series instead of the first tab.
        bool clickArrow = false;
        if (evt.GetParam1() != null)
        {
            var param = evt as Show_DiamondShop_Args;
            if (param != null)
            {
                defaultSeriesId = param.m_buildingSeriesId;
                clickArrow = true;
            }
        }
        // Broadcasting from one event makes the tabs update their highlight, the combination panel
        // refresh and this popup's own handler run.
        GameSystem.EventMgr.TriggerEvent(new GameEvent((int)GameEventType.SelectBuildingTypeInDiamondBuildingUI, defaultSeriesId, clickArrow));
    }

    /// <summary>
    /// Unlocked series get the research item and the building list. Locked series get the overlay
    /// with the series' UNLOCK_TXT, or the default text when the series is not in
    /// DICT_BUILDING_TYPE_ID.
    /// </summary>
    private void ChangeType()
    {
        //检查建筑组是否已解锁，未解锁的置灰，
        if (TT2Helper.GetSeriesIdIsUnlock(m_selectBuildingSeriesID))
        {
            TT2Helper.SetGameObjectActive(m_lockObj.gameObject, false);

            //显示除建筑之外的内容
            ShowResearchItem();
            m_buildingList.ShowAllBuildingInSeriesId(m_selectBuildingSeriesID);
        }
        else
        {
            TT2Helper.SetGameObjectActive(m_lockObj.gameObject, true);
            string unlockCondition = "建筑未解锁";
            BUILDING_TYPE_ID_DATA @data = null;
            if (DICT_BUILDING_TYPE_ID.Para.TryGetValue(this.m_selectBuildingSeriesID, out data))
            {
                unlockCondition = @data.UNLOCK_TXT;
            }
            TT2Helper.SetText(m_lockText, unlockCondition);
        }
    }

    /// <summary>
    /// Shows the first research entry, in list order, whose equipment's GO_FACTORY_SERIES_ID equals
    /// the selected series, or whose GO_FACTORY_SERIES_ID is 0 while the selected series has TYPE
    /// 2. The loop stops at the first match of either kind, so the order of m_researchDatas decides
    /// which entry wins. With no match the item is hidden.
    /// </summary>
    private void ShowResearchItem()
    {
        //显示左侧研究按钮
        foreach (var replicaData in Singleton<GameSaver>.Instance.Recoder.m_researchSys.m_researchDatas)
        {
            //从配置中获取equipment中对应的seriesID
            EQUIPMENT_DATA equipmentData;
            if (DICT_EQUIPMENT.Para.TryGetValue(replicaData.m_equipmentId, out equipmentData))
            {
                if (equipmentData.GO_FACTORY_SERIES_ID == m_selectBuildingSeriesID)
                {
                    m_researchItem.m_equipmentData = replicaData;
                    m_researchItem.RefreshUI();
                    TT2Helper.SetGameObjectActive(m_researchItem.gameObject, true);
                    m_researchItem.Select(m_showSelectUI);
                    return;
                }
                // 核电站钻石建筑
                else if (equipmentData.GO_FACTORY_SERIES_ID == 0) // 按建筑类型显示, 核电站建筑类型ID=0
                {
                    BUILDING_TYPE_ID_DATA data = null;
                    if (DICT_BUILDING_TYPE_ID.Para.TryGetValue(m_selectBuildingSeriesID, out data))
                    {
                        if (data.TYPE == 2)// BuildingType.MaterialFactory
                        {
                            m_researchItem.m_equipmentData = replicaData;
                            m_researchItem.RefreshUI();
                            TT2Helper.SetGameObjectActive(m_researchItem.gameObject, true);
                            m_researchItem.Select(m_showSelectUI);
                            return;
                        }
                    }
                }
            }
        }
        TT2Helper.SetGameObjectActive(m_researchItem.gameObject, false);
    }
}
