/*
 * Briefcase popout. On show it lists every item-table entry of type Briefcase with its current bag
 * count, including briefcases with a count of 0. It also builds one card per distinct skill
 * building found on the saved map, with that building's lock state. Each UIBriefcaseItem row buys
 * a briefcase through the shop when none are owned, then opens one. Opening raises
 * Briefcase_Update, and the popout answers by re-applying its cards. During teaching mission type
 * 12, only the briefcase named by the mission responds to clicks, and every other row is grayed.
 */
#region using

using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GAME;
#endregion

/////////////////////////////////////////////////////
// 功能:宝箱Popout
////////////////////////////////////////////////////
public class Popout_Briefcase : PopoutBase
{
    #region 变量

    /// <summary>
    /// Scroll view that holds the briefcase rows.
    /// </summary>
    public TT2ScrollRect m_awardSr;
    /// <summary>
    /// Scroll view that holds the skill building cards.
    /// </summary>
    public TT2ScrollRect m_buildingSr;
    private List<UIBriefcaseItem> m_items;

    private List<UIPopout_Brieffcase_BuildingCards> m_buildingCards;
    #endregion

    #region 函数

    protected override SysEventData[] GetUIEventMap()
    {
        return new[]
        {
        new SysEventData(EEventType.OpenPFBriefcase,new GameEventHandle(Show)),
        new SysEventData(EEventType.Briefcase_Update,new GameEventHandle(UpdateBriefcase))
        };
    }

    private bool UpdateBriefcase(IEvent evt)
    {
        if (m_buildingCards != null)
        {
            // Unity's overloaded == treats destroyed objects as null, so cards destroyed since
            // creation are purged before UpdateData is called on them.
            m_buildingCards.RemoveAll(x => x == null);

            for (int i = 0; i < m_buildingCards.Count; i++)
            {
                // Re-applies each card's stored SkillBuildingUnlockData; the lock flag itself was
                // captured when the cards were built and is not re-read here.
                m_buildingCards[i].UpdateData();
            }
        }

        return false;
    }

    private void ShowBuildingCards()
    {
        List<SkillBuildingUnlockData> allDatas = new List<SkillBuildingUnlockData>();
        foreach (ObjBuildingBase building in Singleton<GameSaver>.Instance.Recoder.m_map.m_buildingDatas)
        {
            if (building.m_buildingId.GetBuildingType() == EBuildingType.Skill)
            {
                ObjBuilding_Skill skill = building as ObjBuilding_Skill;
                if (skill != null)
                {
                    // A skill building placed more than once yields one card, and the lock flag
                    // comes from the first instance met in m_buildingDatas.
                    if (allDatas.Find(x => x.m_buildingID == skill.m_buildingId) == null)
                    {
                        // The card stores "locked", so the building's IsUnlock is inverted.
                        allDatas.Add(new SkillBuildingUnlockData(skill.m_buildingId, !skill.IsUnlock));
                    }
                }
            }
        }

        // Replaces the previous card list on every show.
        m_buildingCards = m_buildingSr.CreateChildren<UIPopout_Brieffcase_BuildingCards>(allDatas);
    }

    protected override void OnShowed(IEvent evt)
    {
        base.OnShowed(evt);

        List<ItemData> items = new List<ItemData>();
        foreach (KeyValuePair<int, ITEMS_DATA> item in DICT_ITEMS.Para)
        {
            if (item.Value.TYPE == (int)EItemType.Briefcase)
            {
                // The count is read from the bag and may be 0; such rows then show a buy price
                // instead of a count.
                items.Add(new ItemData(item.Key, Singleton<GameSaver>.Instance.Recoder.m_bag.GetItemCount(item.Key)));
            }
        }

        m_items = m_awardSr.CreateChildren<UIBriefcaseItem>(items);
        ShowBuildingCards();
    }

    /// <summary>
    /// teaching function
    /// </summary>
    /// <returns></returns>
    public UIBriefcaseItem GetFirstItem()
    {
        if (m_items != null)
        {
            // Returns the first row that has not been destroyed, or null when no rows were created
            // yet or all are gone.
            return m_items.Find(x => x != null);
        }

        return null;
    }

    #endregion
}

/// <summary>
/// One briefcase row. It shows icon, name, description, and either the owned count or the shop
/// price, and its button buys and/or opens that briefcase.
/// </summary>
public class UIBriefcaseItem : UIPrefab
{
    #region 序列化属性(一般都是UI组件)

    public Image m_icon;
    public Text m_nameTx;
    public Text m_descriptionTx;

    public GameObject m_countObj;
    public Text m_countTx;
    public UIItem m_uiSellInfo;

    public GameObject m_grayMask;
    public Button m_openBriefcaseBtn;

    #endregion

    #region [NonSerialized]

    [NonSerialized]
    private ItemData m_itemData;
    [NonSerialized]
    private ObjShopItem m_shopItem;

    #endregion

    #region 原生

    protected override void Awake_Inherit()
    {
        m_openBriefcaseBtn.onClick.AddListener(() =>
        {
            // Same rule as the gray mask in RefreshUI: during teaching mission type 12, a click on
            // any briefcase except the mission's target is ignored.
            if (TT2ControlCenter.Instance.m_teacherMgr.IsTeacherMission &&
                TT2ControlCenter.Instance.m_teacherMgr.m_TEACHER.MISSION_TYPE == 12 &&
                TT2ControlCenter.Instance.m_teacherMgr.m_TEACHER.MISSION_OPEN_BRIEFCASE_ID != m_itemData.m_id)
                return;

            // Id of the item this row's shop entry sells; the bag is checked and credited under
            // this id.
            int chestID = DICT_SHOP.Para[m_shopItem.m_shopId].ITEM_ID;
            bool buy = false;

            // Nothing owned, so a purchase comes first. If the shop call itself fails, buy stays
            // false and the open check below finds no chest, so nothing happens.
            if (m_itemData.m_count == 0d)
            {
                //Buy chest
                if (Singleton<GameSaver>.Instance.Recoder.m_shop.EnoughItemToBuyItem(m_shopItem.m_shopId))
                {
                    ShopBuyItemRes shopRes = Singleton<GameSaver>.Instance.Recoder.m_shop.BuyShopItem(m_shopItem.m_shopId);
                    if (shopRes.m_res)
                    {
                        // Credits one chest so the open step below sees a count above zero in the
                        // same click.
                        Singleton<GameSaver>.Instance.AddItem(chestID, 1d);
                        m_uiSellInfo.UpdateCount(m_shopItem.m_price);
                        buy = true;

                        EItemType itemType = chestID.GetItemType();
                        if (itemType == EItemType.Briefcase)
                        {
                            UnitySingleton<AudioClipManager>.Instance.PlayAudio(AudioClipScene.GetBriefcase);
                        }
                    }
                }
                else
                {
                    // Cannot afford the briefcase: the diamond purchase popout is raised instead,
                    // and the open step is skipped.
                    OpenBuyDiamondPopout();
                    return;
                }
            }

            //Open chest
            if (Singleton<GameSaver>.Instance.Recoder.m_bag.GetItemCount(chestID) > 0d)
            {
                Singleton<GameSaver>.Instance.Recoder.m_shop.OpenBriefcase(m_itemData.m_id);
                // buy tells the data manager whether this opening came straight from a purchase.
                UnitySingleton<GameDataManager>.Instance.OpenBriefcase(m_itemData.m_id.GetPrefabName(), buy);

                // Signals the teaching system that a briefcase was opened, before the operation is
                // recorded and the red point is refreshed.
                GameSystem.EventMgr.TriggerEvent(new GameEvent(EEventType.Teacher_OpenBriefcase));

                TT2ControlCenter.Instance.PlayerOperation(EPlayerOperationType.OpenBriefcase, chestID, 1d);

                //打开宝箱后再触发宝箱红点
                GameSystem.EventMgr.TriggerEvent(new GameEvent(EEventType.Briefcase_Update));
            }
        });
    }

    #region 自定义

    private void OpenBuyDiamondPopout()
    {
        GameSystem.EventMgr.TriggerEvent(new ShowPopout_HandlerEventArgs(EPopoutType.BuyDiamond));
    }

    
    private void BuyBriefcase(int briefcaseID)
    {
    }

    private void OpenBriefcase(int briefcaseID)
    {

    }

    #endregion

    protected override SysEventData[] GetUIEventMap()
    {
        return new[]
        {
        new SysEventData(EEventType.UpdateItemCount,new GameEventHandle(UpdateItemCount)),
        new SysEventData(EEventType.UpdateCSGameShopItem,new GameEventHandle(UpdateCSGameShopItem))
        };
    }

    private bool UpdateCSGameShopItem(IEvent evt)
    {
        UpdateCSGameShopItem_HandlerEventArgs arg = evt as UpdateCSGameShopItem_HandlerEventArgs;

        if (arg.m_shopItems != null)
        {
            //查找所有物品是否有更新
            foreach (var s in arg.m_shopItems)
            {
                // Only the first shop entry matching this row's shop id is applied; its new price
                // count is copied into the cached shop item and shown.
                if (s.m_shopId == m_shopItem.m_shopId)
                {
                    m_shopItem.m_price.m_count = s.m_price.m_count;
                    m_uiSellInfo.UpdateCount(m_shopItem.m_price);

                    break;
                }
            }
        }

        return true;
    }


    private bool UpdateItemCount(IEvent args)
    {
        UpdateItemCount_HandlerEventArgs arg = (UpdateItemCount_HandlerEventArgs)args;

        // Item count events for other items are ignored; only this row's item triggers a refresh.
        if (arg.m_id == m_itemData.m_id)
        {
            RefreshUI();
        }

        return true;
    }

    protected override void SetData_Inherit(IList datas, int index)
    {
        m_itemData = (ItemData)datas[index];

        // Looked up before RefreshUI because RefreshUI shows m_shopItem.m_price whenever the count
        // is 0.
        m_shopItem = Singleton<GameSaver>.Instance.Recoder.m_shop.GetShopItemByItemId(m_itemData.m_id);
        TT2Helper.LoadSprite(m_icon, m_itemData.m_icon, m_itemData.m_iconAtlas);
        TT2Helper.SetText(m_nameTx, m_itemData.m_name);
        RefreshUI();
    }

    public override void RefreshUI()
    {
        // The count is re-read from the bag rather than trusted from the data passed in, so each
        // refresh reflects current holdings.
        m_itemData.m_count = Singleton<GameSaver>.Instance.Recoder.m_bag.GetItemCount(m_itemData.m_id);
        TT2Helper.SetText(m_countTx, m_itemData.m_count);
        TT2Helper.SetText(m_descriptionTx, DICT_ITEMS.Para[m_itemData.m_id].DESCRIPTION);

        // Count above 0 (for example 2): the count shows and the price hides. Count 0: the count
        // hides and the shop price shows.
        TT2Helper.SetGameObjectActive(m_countObj, m_itemData.m_count > 0d);
        if (m_itemData.m_count > 0d)
        {
            TT2Helper.SetGameObjectActive(m_uiSellInfo.gameObject, false);
        }
        else
        {
            TT2Helper.SetGameObjectActive(m_uiSellInfo.gameObject, true);
            m_uiSellInfo.SetData(m_shopItem.m_price);
        }

        // Grays every row except the mission's target briefcase while teaching mission type 12
        // runs, matching the click guard in Awake_Inherit.
        if (TT2ControlCenter.Instance.m_teacherMgr.IsTeacherMission &&
            TT2ControlCenter.Instance.m_teacherMgr.m_TEACHER.MISSION_TYPE == 12 &&
            TT2ControlCenter.Instance.m_teacherMgr.m_TEACHER.MISSION_OPEN_BRIEFCASE_ID != m_itemData.m_id)
        {
            TT2Helper.SetGameObjectActive(m_grayMask, true);
        }
        else
        {
            TT2Helper.SetGameObjectActive(m_grayMask, false);
        }
    }

    #endregion
}

/// <summary>
/// A skill building id paired with whether it was locked when the popout built its cards.
/// </summary>
public class SkillBuildingUnlockData
{
    public int m_buildingID;
    public bool m_isLock;

    public SkillBuildingUnlockData(int buildingID, bool isLock)
    {
        m_buildingID = buildingID;
        m_isLock = isLock;
    }
}

/// <summary>
/// Skill building card in the briefcase popout. It shows the building icon and, when locked, a lock
/// marker and gray icons.
/// </summary>
public class UIPopout_Brieffcase_BuildingCards : UIBuildingIconItem
{
    #region 公开变量

    public Material m_grayMaterial;

    public GameObject m_lock;

    public GameObject m_count;

    #endregion

    #region 私有


    private SkillBuildingUnlockData m_data;

    #endregion

    #region 原生

    protected override void SetData_Inherit(IList datas, int index)
    {
        m_data = (SkillBuildingUnlockData)datas[index];

        UpdateData();
    }

    public void UpdateData()
    {
        // Lock styling is applied after SetData, so the materials and objects set below are the
        // last ones written by this method.
        SetData(m_data.m_buildingID);

        if (m_data.m_isLock)
        {
            BuildingLock();
        }
        else
        {
            BuildingUnlock();
        }
    }

    void BuildingLock()
    {
        TT2Helper.SetGameObjectActive(m_count, false);
        TT2Helper.SetGameObjectActive(m_lock, true);

        // Both the building and skill icons are drawn with the gray material while locked.
        m_buildingIcon.material = m_grayMaterial;

        m_skillIcon.material = m_grayMaterial;
    }

    void BuildingUnlock()
    {
        TT2Helper.SetGameObjectActive(m_count, true);
        TT2Helper.SetGameObjectActive(m_lock, false);

        // A null material makes a UI Graphic fall back to its default material, undoing the gray
        // look.
        m_buildingIcon.material = null;

        m_skillIcon.material = null;
    }

    #endregion
}
