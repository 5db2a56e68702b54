/*
 * Popup that reveals briefcase rewards one click at a time and then offers to open another
 * briefcase. OnShowed builds one reward cell for each card or resource reward into two grids and
 * plays the briefcase animation. When the clip's length has elapsed, it switches to waitForClick
 * and starts the ShowBriefcaseReward coroutine. Each pointer click in waitForClick sets click,
 * which lets the coroutine reveal the next cell and possibly play a card level-up tween before
 * returning to waitForClick. When the counter reaches zero the state becomes finish, and the
 * continue and close buttons appear. ContinueOpenBriefcase buys a briefcase from the shop if none
 * is left, then opens it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Popout_Briefcase_Reward : PopoutBase, IPointerClickHandler
{
    /// <summary>
    /// Steps of the reveal. Clicks are acted on only in waitForClick, and the coroutine waits for
    /// click before each reveal.
    /// </summary>
    public enum EBriefcaseRewardState
    {
        showBriefcaseAnim,
        waitForClick,
        click,
        itemFly,
        playRewardTween,
        finish,
    }

    /// <summary>
    /// Reward cells in the order they were created; the coroutine reads them by the same index it
    /// uses for the reward list.
    /// </summary>
    public List<UIBriefcaseReawrd> m_rewardItems = new List<UIBriefcaseReawrd>();
    public EBriefcaseRewardState m_state;
    public Image m_briefcaseIcon;
    public Animation m_briefcaseAnim;
    /// <summary>
    /// Number of rewards still hidden. It drops by one per revealed reward, and the reveal ends
    /// when it reaches zero.
    /// </summary>
    int m_rewardCount;
    public Text m_residueCount;
    public TT2Grid m_goldGrid;
    public TT2Grid m_cardGrid;
    /// <summary>
    /// Item types whose cells raise a fly event toward the UI when the popup is closed.
    /// </summary>
    public List<EItemType> m_flyItemType = new List<EItemType>();
    public UIItemFly m_itemFlyPrefab;
    public Transform m_itemFlyParent;
    public Button m_continueBtn;
    public Image m_continueIcon;
    public UIItem m_briefcasePrice;
    public Text m_remainBriefcaseTx;
    [NonSerialized]
    ItemData m_remainBriefcase;
    int m_briefcaseItemId;

    protected override void OnStarted()
    {
        base.OnStarted();
        // Continue and close stay hidden until the reveal reaches finish.
        m_continueBtn.onClick.AddListener(ContinueOpenBriefcase);
        TT2Helper.SetGameObjectActive(m_continueBtn.gameObject, false);
        TT2Helper.SetGameObjectActive(m_closeBtn.gameObject, false);
    }

    protected override void OnClickClose()
    {
        // Closing raises a fly event for each cell whose item type is listed in m_flyItemType,
        // starting from that cell's world position.
        foreach (var rewardItem in m_rewardItems)
        {
            if (m_flyItemType.Contains(rewardItem.m_itemData.m_id.GetItemType()))
            {
                GameSystem.EventMgr.TriggerEvent(new UIItemFly_HandlerEventArgs(rewardItem.transform.position, null, rewardItem.m_itemData, EAddItemType.ui));
            }
        }
    }
    /// <summary>
    /// Opens another briefcase of the same kind. When the bag entry exists with count 0, it finds
    /// the shop entry selling that item, buys it if affordable and adds one to the bag. If the
    /// player cannot afford it, it shows a tip naming the needed item and returns. If BuyShopItem
    /// reports failure, the loop ends without adding the item and isPriceBuy stays false.
    /// </summary>
    void ContinueOpenBriefcase()
    {
        bool isPriceBuy = false;
        if (m_remainBriefcase != null && m_remainBriefcase.m_count == 0)
        {
            foreach (var item in DICT_SHOP.Para.Values)
            {
                if (item.ITEM_ID == m_remainBriefcase.m_id)
                {
                    if (Singleton<GameSaver>.Instance.Recoder.m_shop.EnoughItemToBuyItem(item.ID))
                    {
                        ShopBuyItemRes res = Singleton<GameSaver>.Instance.Recoder.m_shop.BuyShopItem(item.ID);
                        if (!res.m_res)
                        {
                            break;
                        }
                        Singleton<GameSaver>.Instance.AddItem(item.ITEM_ID, 1, true);
                        isPriceBuy = true;
                    }
                    else
                    {
                        TT2Helper.ShowTips(string.Format("{0}不足，无法购买公文包", item.NEED_ITEM_ID.GetPrefabName()));
                        return;
                    }
                    break;
                }
            }
        }
        // This popup is hidden first. The open is then recorded in the shop save, passed with the
        // bought flag to GameDataManager, and followed by the tutorial, player-operation and
        // briefcase-update events.
        if (m_remainBriefcase != null && m_remainBriefcase.m_id > 0)
        {
            Hide();
            Singleton<GameSaver>.Instance.Recoder.m_shop.OpenBriefcase(m_remainBriefcase.m_id);
            GameDataManager.Instance.OpenBriefcase(m_remainBriefcase.m_id.GetPrefabName(), isPriceBuy);
            GameSystem.EventMgr.TriggerEvent(new GameEvent(EEventType.Teacher_OpenBriefcase));

            TT2ControlCenter.Instance.PlayerOperation(EPlayerOperationType.OpenBriefcase, m_remainBriefcase.m_id, 1);
            GameSystem.EventMgr.TriggerEvent(new GameEvent(EEventType.Briefcase_Update));
        }
    }

    protected override void OnShowed(IEvent evt)
    {
        base.OnShowed(evt);
        var arg = (ShowBriefcaseReward_HandlerEventArgs)evt;
        m_briefcaseItemId = arg.m_brifcaseItemId;
        var prefabIcon = TT2Helper.GetPrefabIcon(arg.m_brifcaseItemId);
        TT2Helper.LoadSprite(m_briefcaseIcon, prefabIcon.m_iconName, prefabIcon.m_iconAtlas);

        // The displayed counter starts at the full reward count, including rewards that get no
        // cell.
        m_rewardCount = arg.m_rewards.Count;
        TT2Helper.SetText(m_residueCount, m_rewardCount);
        m_goldGrid.ClearChildren();
        // Building cards go into the card grid and resources into the gold grid; rewards of any
        // other type get no cell.
        for (int i = 0; i < arg.m_rewards.Count; i++)
        {
            UIBriefcaseReawrd item = null;
            if (arg.m_rewards[i].m_id.GetItemType() == EItemType.BuildingCard)
            {
                item = (GameObject.Instantiate(m_cardGrid.m_prefab.gameObject, m_cardGrid.transform) as GameObject).GetComponent<UIBriefcaseReawrd>();
            }
            else if (arg.m_rewards[i].m_id.GetItemType() == EItemType.Resources)
            {
                item = (GameObject.Instantiate(m_goldGrid.m_prefab.gameObject, m_goldGrid.transform) as GameObject).GetComponent<UIBriefcaseReawrd>();
            }
            if (item != null)
            {
                item.SetData(arg.m_rewards, i);
                m_rewardItems.Add(item);
            }
        }
        // Rewinding to time 0 restarts the open animation. A timer of the clip's length then
        // starts the click phase.
        m_briefcaseAnim[m_briefcaseAnim.clip.name].time = 0;
        m_briefcaseAnim.Play();

        new CommonTimer(m_briefcaseAnim[m_briefcaseAnim.clip.name].length, null, false, () =>
        {
            // Guards against the popup object being gone when the timer fires.
            if (gameObject != null)
            {
                m_state = EBriefcaseRewardState.waitForClick;
                StartCoroutine(ShowBriefcaseReward(arg));
            }
            return;
        });
        // With none of this briefcase in the bag, the price is shown instead of the remaining
        // count.
        var itemCount = Singleton<GameSaver>.Instance.Recoder.m_bag.GetItemCount(arg.m_brifcaseItemId);
        TT2Helper.SetGameObjectActive(m_briefcasePrice.gameObject, itemCount == 0);
        m_briefcasePrice.SetData(Singleton<GameSaver>.Instance.Recoder.m_shop.GetShopItemByItemId(arg.m_brifcaseItemId).m_price);
        TT2Helper.SetGameObjectActive(m_remainBriefcaseTx.gameObject, itemCount > 0);
        TT2Helper.SetText(m_remainBriefcaseTx, itemCount);
        m_remainBriefcase = Singleton<GameSaver>.Instance.Recoder.m_bag.m_items.Find(x => x.m_id == arg.m_brifcaseItemId);
    }

    /// <summary>
    /// Reveals one reward per click. Each pass waits for click, decrements the counter, then shows
    /// the cell with a grow animation followed by a floating loop. For a building card it also
    /// plays at most one pending level-up tween whose series matches the card's building.
    /// </summary>
    IEnumerator ShowBriefcaseReward(ShowBriefcaseReward_HandlerEventArgs res)
    {
        for (int i = 0; i < res.m_rewards.Count; i++)
        {
            yield return new WaitUntil(() => m_state == EBriefcaseRewardState.click);
            m_residueCount.SetText(--m_rewardCount);
            ChangeBriefcaseRewardState(EBriefcaseRewardState.playRewardTween);
            var rewardItem = m_rewardItems[i];
            TT2Helper.SetGameObjectActive(rewardItem.m_hideObj, true);
            TT2Helper.PlayAnim(rewardItem.m_showAnim, rewardItem.m_biggerAnimClip, true, false);//变大动画
            new CommonTimer(rewardItem.m_showAnim[rewardItem.m_biggerAnimClip.name].length, null, false, () =>
            {
                if (rewardItem)
                {
                    TT2Helper.PlayAnim(rewardItem.m_showAnim, rewardItem.m_floatingAnimClip, true, true);//漂浮
                }
            });
            if (rewardItem != null && rewardItem.m_itemData.m_type == EItemType.BuildingCard)
            {
                foreach (var buildingLevelUp in res.m_buildingLevelUps)
                {
                    // A null entry ends the search for a matching level-up.
                    if (buildingLevelUp == null)
                    {
                        break;
                    }
                    int oldBuildingSeriesId = buildingLevelUp.m_curId.GetSeriesId();
                    int newBuildingSeriesId = rewardItem.m_buildingIcon.m_buildingId.GetSeriesId();
                    // client_playTween marks a level-up as already animated, so a second card of
                    // the same series does not replay it. Both series ids must be positive to
                    // match.
                    if (buildingLevelUp.client_playTween != 1 && oldBuildingSeriesId > 0 && newBuildingSeriesId > 0 && oldBuildingSeriesId == newBuildingSeriesId)
                    {
                        // The coroutine pauses here until the card tween finishes. The state stays
                        // playRewardTween meanwhile, so clicks are ignored.
                        yield return rewardItem.m_buildingIcon.Corout_PlayTween(buildingLevelUp.m_preId.GetBuildingLevel(), buildingLevelUp.m_preCardCount, buildingLevelUp.m_curId.GetBuildingLevel(), buildingLevelUp.m_curCardCount);
                        buildingLevelUp.client_playTween = 1;
                        break;
                    }
                }
            }
            ChangeBriefcaseRewardState(EBriefcaseRewardState.waitForClick);
            // For example, with three rewards the counter goes 3 → 2 → 1 → 0 on the third click,
            // so the state moves to finish instead of waiting for another click.
            if (m_rewardCount <= 0)
            {
                ChangeBriefcaseRewardState(EBriefcaseRewardState.finish);
                break;
            }
        }
    }
    /// <summary>
    /// Clicks in any other state, including during animations and after finish, do nothing.
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
        switch (m_state)
        {
            case EBriefcaseRewardState.waitForClick:
                {
                    ChangeBriefcaseRewardState(EBriefcaseRewardState.click);
                    UnitySingleton<AudioClipManager>.Instance.PlayAudio(AudioClipScene.Briefcase_Reward);
                }
                break;
        }
    }

    /// <summary>
    /// Entering finish shows the continue button with the briefcase icon, and the close button.
    /// </summary>
    void ChangeBriefcaseRewardState(EBriefcaseRewardState state)
    {
        m_state = state;
        if (m_state == EBriefcaseRewardState.finish)
        {
            TT2Helper.SetGameObjectActive(m_continueBtn.gameObject, true);
            var prefabIcon = TT2Helper.GetPrefabIcon(m_briefcaseItemId);
            TT2Helper.LoadSprite(m_continueIcon, prefabIcon.m_iconName, prefabIcon.m_iconAtlas);
            TT2Helper.SetGameObjectActive(m_closeBtn.gameObject, true);
        }
    }

    protected override void OnHided(IEvent evt)
    {
        base.OnHided(evt);
        // Raises Teacher_CloseBriefcaseReward after the base hide handling.
        GameSystem.EventMgr.TriggerEvent(new GameEvent(EEventType.Teacher_CloseBriefcaseReward));
    }
}
