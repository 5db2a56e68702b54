/*
 * Button that opens one game system chosen by m_type. The same value is the table key for its name
 * and icon and the red-dot index. It subscribes to the red-dot refresh event in Awake and detaches
 * in OnDestroy, and it refreshes the dot on start and on each event. A click switches to that
 * system's state, except role ranking, which stays locked until a particular level is completed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UISystemButton : MonoBehaviour
{
    public UIButton m_button;
    public DaldanexRedDot m_redDot;
    public UITexture m_icon;
    public DaldanexLabel m_name;
    public EGameStateType m_type;

    private void Awake()
    {
        // Subscribing in Awake pairs with detaching in OnDestroy, so the listener lives exactly as
        // long as the object.
        SystemAddEvents();
    }

    void Start()
    {
        UIEvents();

        // 初始化小红点的状态
        m_redDot.RedDotIdx = (int)m_type;

        GAME_SYSTEM_INFO_DATA systemData = GetSystemData();
        if(systemData == null)
        {
            // With no table entry the whole button is hidden; the red-dot update below still runs.
            this.gameObject.SetActive(false);
        }
        else
        {
            m_name.Text = systemData.SYSTEM_BUTTON_NAME;
            Texture tex = ResLoader.Load<Texture>(systemData.SYSTEM_BUTTON_ICON);
            m_icon.mainTexture = tex;
        }

        UpdateRedDotState();
    }

    private void OnDestroy()
    {
        SystemDetachEvents();
    }

    private GAME_SYSTEM_INFO_DATA GetSystemData()
    {
        GAME_SYSTEM_INFO_DATA systemData;
        if(!DICT_GAME_SYSTEM_INFO.Para.TryGetValue((int)m_type, out systemData))
        {
            Debugger.LogError("[UITitlebar] 请检查DICT_GAME_SYSTEM_INFO表，系统id={0}不存在", (int)m_type);
            return null;
        }
        return systemData;
    }

    private void UIEvents()
    {
        EventDelegate.Set(m_button.onClick, OnClicked_OpenSystem);
    }

    private void OnClicked_OpenSystem()
    {
        // A locked role ranking shows a tips message instead of switching state.
        if (m_type == EGameStateType.RoleRank && !CanEnterRoleRank())
        {
            GameSystem.EventMgr.TriggerEvent(new GameEvent(GameEventID.UIEvent_PopTips, "通关1-5后开启积分排行榜"));
        }
        else
        {
            GameRoot.SwitchToState(m_type);
        }
    }

    /// <summary>
    /// Scans chapters in order and returns the Completed flag of the first chapter that contains
    /// level 8000004. If no chapter contains it, the result is false.
    /// </summary>
    private bool CanEnterRoleRank()
    {
        foreach (var chapter in Singleton<GameSaver>.Instance.Recoder.Chapters)
        {
            ObjLevel level = chapter.Levels.Find(x => x.ID == 8000004);
            if(level != null)
                return level.Completed;
        }

        return false;
    }

    private void SystemAddEvents()
    {
        GameSystem.EventMgr.AddListener(GameEventID.UIEvent_UpdateSubSystemButtonRedDotState, OnEventUpdateRedDotState);
    }
    
    private void SystemDetachEvents()
    {
        GameSystem.EventMgr.DetachListener(GameEventID.UIEvent_UpdateSubSystemButtonRedDotState, OnEventUpdateRedDotState);
    }

    private bool OnEventUpdateRedDotState(IEvent evt)
    {
        UpdateRedDotState();
        return false;
    }

    private void UpdateRedDotState()
    {
        // Only three system types have a red-dot rule; every other type keeps the dot hidden.
        switch (m_type)
        {
            case EGameStateType.Achievement:
                m_redDot.m_redDot.gameObject.SetActive(UpdateAchievementRedDotState());
                break;
            case EGameStateType.ExchangeShop:
                m_redDot.m_redDot.gameObject.SetActive(UpdateExchangeShopRedDotState());
                break;
            case EGameStateType.HandBook:
                m_redDot.m_redDot.gameObject.SetActive(UpdateHandBookRedDotState());
                break;
            default:
                m_redDot.m_redDot.gameObject.SetActive(false);
                break;
        }
    }

    private bool UpdateAchievementRedDotState()
    {
        return Singleton<GameSaver>.Instance.Recoder.CheckAchievementCompletedRecently();
    }

    /// <summary>
    /// The first pass builds a count map for every item of TYPE 9. Missing items are added to the
    /// saved bag and the new flag is cleared, so computing the dot changes the save data. The
    /// second pass returns true at the first shop entry with a non-zero cost whose reward is found
    /// among owned pets or bag items and whose spend item count covers the cost. Example: owning 5
    /// of the spend item against a cost of 3 shows the dot.
    /// </summary>
    private bool UpdateExchangeShopRedDotState()
    {
        Dictionary<int, int> itemDict = new Dictionary<int, int>();

        foreach (ITEMS_DATA item in DICT_ITEMS.Para.Values)
        {
            if(item.TYPE == 9)
            {
                int itemID = item.ID;
                ObjItem objItem = Singleton<GameSaver>.Instance.Recoder.Bag.FindItem(itemID);
                if (objItem == null)
                {
                    objItem = Singleton<GameSaver>.Instance.Recoder.Bag.AddNormalItem(itemID);
                }
                objItem.IsNew = false;
                itemDict.Add(itemID, objItem.Count);
            }
        }
        foreach (EXCHANGE_SHOP_DATA item in DICT_EXCHANGE_SHOP.Para.Values)
        {
            if (item.SPEND_ITEM_COUNT != 0)
            {
                object ownedReward = null;
                // Only types 1 and 2 are looked up; for any other type ownedReward stays null and
                // the entry is skipped.
                switch (item.TYPE)
                {
                    case 1:
                        ownedReward = Singleton<GameSaver>.Instance.Recoder.FindPet(item.REWARD);
                        break;
                    case 2:
                        ownedReward = Singleton<GameSaver>.Instance.Recoder.FindItemInBag(item.REWARD);
                        break;
                    default:
                        break;
                }
                if (ownedReward != null)
                {
                    int itemCount = 0;
                    // Only TYPE 9 items are in the map, so a spend item of any other type never
                    // lights the dot.
                    if (itemDict.TryGetValue(item.SPEND_ITEM, out itemCount))
                    {
                        if (itemCount >= item.SPEND_ITEM_COUNT)
                            return true;
                    }
                }
            }
        }

        return false;
    }

    private bool UpdateHandBookRedDotState()
    {
        return Singleton<GameSaver>.Instance.Recoder.CheckNewHandBookItemInBag();
    }
}
