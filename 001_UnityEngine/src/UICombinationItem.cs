/*
 * Draws one combination row and handles claiming its reward. CombinationItemData pairs a
 * permutation table row with the lock flag captured when Popout_Combination built the list.
 * UICombinationItem.SetData stores it, fetches the live saved entry into m_data and refreshes the
 * reward button. It then rebuilds the building icons with plus signs between them and shows the
 * reward item, greyed while locked. Icons and the reward use the captured m_isLock, while the
 * button uses the saved m_data flags.
 */
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;


public class CombinationItemData
{
    public PERMUTATION_DATA m_DATA;
    /// <summary>
    /// Lock state as read when the list was built; it does not follow later changes to the save.
    /// </summary>
    public bool m_isLock;

    public CombinationItemData(PERMUTATION_DATA DATA)
    {
        m_DATA = DATA;
    }
}

public class UICombinationItem : UIPrefab
{
    public Text m_nameTx;
    public Text m_effectTx;
    public Text m_descTx;
    public Image m_typeIcon;
    public Image m_unlockIcon;
    public Color m_unlockColor;
    public Color m_lockColor;
    public Transform m_iconParent;
    public UICombinationIcon m_iconPrefab;
    public UICombinationAdd m_addSignPrefab;
    public Button m_getReward;
    public GameObject m_getRewardObj;
    public Text m_getRewardTx;
    public UIItem m_reward;

    private CombinationItemData m_itemData;

    [System.NonSerialized]
    public ObjCombinationData m_data;
    protected override void Awake_Inherit()
    {
        if (m_getReward)
        {
            m_getReward.onClick.AddListener(delegate () {
                // Checks run in order: locked, already claimed, then the claim itself; each
                // failure shows a tip and changes nothing.
                if (m_data.m_lock)
                {
                    TT2Helper.ShowTips("未解锁");
                    return;
                }
                if (m_data.m_getReward)
                {
                    TT2Helper.ShowTips("已领取奖励");
                    return;
                }
                ObjCombinationGetRewardRes res = Singleton<GameSaver>.Instance.Recoder.m_combination.GetReward(m_itemData.m_DATA.ID);
                if (!res.m_res)
                {
                    TT2Helper.ShowTips("领取失败");
                    return;
                }
                // The button is refreshed before the reward flies from the button's world
                // position, so it already shows the claimed state.
                RefreshRewardBtn();
                GameSystem.EventMgr.TriggerEvent(new UIItemFly_HandlerEventArgs(m_getReward.transform.position, null, res.m_reward, EAddItemType.ui));
            });
        }
    }

    protected override void SetData_Inherit(IList datas, int index)
    {
        SetData(datas[index] as CombinationItemData);
    }

    public void SetData(CombinationItemData combinationItemData)
    {
        m_itemData = combinationItemData;
        m_data = Singleton<GameSaver>.Instance.Recoder.m_combination.GetData(m_itemData.m_DATA.ID);
        // Must follow the m_data assignment above, since RefreshRewardBtn reads it.
        RefreshRewardBtn();

        // Clears the previous icons and plus signs so a reused row does not accumulate children.
        TT2Helper.DestroyChildren(m_iconParent);

        if (m_typeIcon != null)
        {
            TT2Helper.LoadSprite(m_typeIcon, m_itemData.m_DATA.ICON, m_itemData.m_DATA.ATLAS);
        }
        if (m_unlockIcon)
        {
            if (m_itemData.m_isLock)
            {
                TT2Helper.LoadSprite(m_unlockIcon, EIconType.Icon_Close, EAtlasType.UICommon);
                m_unlockIcon.color = m_lockColor;
            }
            else
            {
                TT2Helper.LoadSprite(m_unlockIcon, EIconType.Common_Finish, EAtlasType.UICommon);
                m_unlockIcon.color = m_unlockColor;
            }
        }
        TT2Helper.SetText(m_nameTx, m_itemData.m_DATA.NAME);
        
        TT2Helper.SetText(m_effectTx , m_itemData.m_DATA.DESCRIPTION);
        TT2Helper.SetText(m_descTx, m_itemData.m_DATA.DESCRIPTION2);

        var iconIds = m_itemData.m_DATA.BUILDING_SERIES_ID;
        var iconIdList = iconIds.ToList();
        var count = iconIdList.Count;
        for (int i = 0; i < count; i++)
        {
            // Passes the whole id list and index i, so the icon reads its own series id at
            // position i.
            var item = TT2Helper.CreateChild(m_iconParent, m_iconPrefab, iconIdList, i);
            UICombinationIcon icon = item as UICombinationIcon;

            if (icon)
            {
                icon.SetLock(m_itemData.m_isLock);
            }
            // 创建加号
            if (i < count - 1)
            {
                // The plus sign gets no data.
                TT2Helper.CreateChild(m_iconParent, m_addSignPrefab, null, 0);
            }
        }

        if (m_reward)
        {
            m_reward.SetData(new ItemData(m_itemData.m_DATA.REWARD_ID, m_itemData.m_DATA.REWARD_COUNT));
            m_reward.SetUIGray(m_itemData.m_isLock);
        }
    }

    private void RefreshRewardBtn()
    {
        // Button text depends only on whether the reward was claimed, not on the lock state.
        TT2Helper.SetText(m_getRewardTx, m_data.m_getReward ? "已领取" : "领取奖励");
        if (m_getReward)
        {
            // Clickable only when unlocked and unclaimed; m_getRewardObj below shows in exactly
            // the opposite case.
            m_getReward.interactable = !m_data.m_lock && !m_data.m_getReward;
        }
        if (m_getRewardObj)
        {
            TT2Helper.SetGameObjectActive(m_getRewardObj, m_data.m_lock || m_data.m_getReward);
        }
    }
}
