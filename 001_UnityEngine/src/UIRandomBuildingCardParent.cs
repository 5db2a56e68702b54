/*
 * One shop slot that holds at most one random building card. CreateBuildingCard replaces any
 * current card with a new instance of the prefab, links its buy and remove callbacks back to this
 * slot, and starts a coroutine that reveals the card. That coroutine plays the slot's refresh
 * animation before the card's create animation, but only the first time after InitSelf has found
 * one. Buying or removing a card updates the save's random building shop and reports to the owner
 * through m_onBuyFinished or m_onRemoveShopItem. m_isPlayingAnim goes up on removal and comes down
 * at the end of a reveal.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIRandomBuildingCardParent : MonoBehaviour, IInitSelf
{
    public Transform m_parent;
    public UIRandomBuildingCard m_shopItemPrefab;
    public Button m_noShopItemBtn;
    /// <summary>
    /// 刷新动画
    /// </summary>
    public DaldanexAnimation m_showAnim;
    public AnimationClip m_showAnimClip;
    public ObjRandomBuildingCard m_card;
    public Action<UIRandomBuildingCardParent> m_onBuyFinished;
    public Action<UIRandomBuildingCardParent> m_onRemoveShopItem;
    /// <summary>
    /// 是否正在播放动画
    /// </summary>
    [HideInInspector]
    public bool m_isPlayingAnim;
    [HideInInspector]
    public UIRandomBuildingCard m_shopItem;
    #region IsLocking
    [SerializeField]
    UITeacherOpenFunc m_openFunc;
    /// <summary>
    /// Without an unlock helper the slot never counts as locked.
    /// </summary>
    public bool IsLocking
    {
        get
        {
            if (m_openFunc != null)
            {
                return !m_openFunc.m_isUnlockFunc;
            }
            return false;
        }
    }
    #endregion
    /// <summary>
    /// 是否需要播放刷新动画
    /// </summary>

    bool m_isNeedPlayShowAnim;
    void Start()
    {
        m_noShopItemBtn.onClick.AddListener(() =>
        {
            // While a tutorial is running that is not a teacher mission, the button is ignored;
            // otherwise it opens the popout for removing random buildings by ad.
            if (
                TT2ControlCenter.Instance.m_teacherMgr.IsTeaching &&
                !TT2ControlCenter.Instance.m_teacherMgr.IsTeacherMission
                )
            {
                return;
            }
            GameSystem.EventMgr.TriggerEvent(new ShowPopout_HandlerEventArgs(EPopoutType.RemoveRandomBuildingAd));
        });
    }
    public void InitSelf()
    {
        if (m_showAnim != null)
        {
            // The refresh animation is armed only when one is assigned. It is cleared once it has
            // played, so it runs a single time per InitSelf.
            m_isNeedPlayShowAnim = true;
        }
    }
    /// <summary>
    /// 商品为空的时候,显示
    /// </summary>
    public void ShowNoCard()
    {
        TT2Helper.SetGameObjectActive(m_noShopItemBtn.gameObject, true);
    }
    #region CreateItem
    /// <summary>
    /// 创建物
    /// </summary>
    /// <param name="card"></param>
    public void CreateBuildingCard(ObjRandomBuildingCard card)
    {
        // Destroying the previous card keeps the slot at no more than one card.
        if (m_shopItem != null)
        {
            GameObject.Destroy(m_shopItem.gameObject);
            m_shopItem = null;
        }
        if (m_isNeedPlayShowAnim)
        {
            m_showAnim.Show();
            // The refresh animation is rewound here so the coroutine can play it forward from the
            // start.
            TT2Helper.RewindAnimation(m_showAnim, m_showAnimClip.name);
        }
        m_card = card;
        TT2Helper.SetGameObjectActive(m_noShopItemBtn.gameObject, false);
        m_shopItem = GameObject.Instantiate(m_shopItemPrefab) as UIRandomBuildingCard;
        // Passing false keeps the card's local values relative to the new parent instead of its
        // world position.
        m_shopItem.transform.SetParent(m_parent, false);
        m_shopItem.transform.localEulerAngles = Vector3.zero;
        m_shopItem.m_onBuyFinish = OnBuyFinished;
        m_shopItem.m_onRemoveShopItem = OnRemoveShopItem;
        //设置数据
        BuildingCardData data = new BuildingCardData(m_card.m_buildingCard);
        m_shopItem.SetData(data);

        //播放动画

        StartCoroutine(ShowNewShopItem());
    }
    /// <summary>
    /// 显示新shop的巡行
    /// </summary>
    /// <returns></returns>
    IEnumerator ShowNewShopItem()
    {
        if (m_shopItem != null)
        {
            TT2Helper.SetGameObjectActive(m_shopItem.gameObject, true);
            // The coroutine waits until the card's animation reference is set before rewinding it.
            yield return new WaitUntil(() => m_shopItem.m_animation != null);
            m_shopItem.RewindCreateAnim();
            //显示shop的声音
            UnitySingleton<AudioClipManager>.Instance.PlayAudio(AudioClipScene.Flop);
        }

        //播放刷新动画
        if (m_isNeedPlayShowAnim)
        {
            TT2Helper.PlayAnimForward(m_showAnim, m_showAnimClip.name, () =>
            {
                m_isNeedPlayShowAnim = false;
            });
            // The coroutine waits for the completion callback of the refresh animation before the
            // card's own animation plays.
            yield return new WaitUntil(() => m_isNeedPlayShowAnim == false);
        }
        //播放新动画
        if (m_shopItem != null)
        {
            m_shopItem.PlayCreateAnim();
            yield return new WaitUntil(() => m_shopItem.IsPlayingAnim == false);
        }
        // The flag is lowered even when there was no card to show.
        m_isPlayingAnim = false;
    }
    #endregion
    void OnBuyFinished()
    {
        // The purchase is recorded before the card is destroyed and the owner is told.
        Singleton<GameSaver>.Instance.Recoder.m_randomBuildingShop.OnBuyBuilding(m_card);
        GameObject.Destroy(m_shopItem.gameObject);
        m_shopItem = null;
        if (m_onBuyFinished != null)
        {
            m_onBuyFinished.Invoke(this);
        }
    }
    void OnRemoveShopItem()
    {
        // The flag stays raised until a later reveal from CreateBuildingCard finishes.
        m_isPlayingAnim = true;
        Singleton<GameSaver>.Instance.Recoder.m_randomBuildingShop.RemoveBuildingCard(m_card);
        // The card plays its own removal animation; this slot drops its reference instead of
        // destroying it.
        m_shopItem.PlayRemoveAnim();
        //播放移除动画的时候,将shop清空
        m_shopItem = null;
        if (m_onRemoveShopItem != null)
        {
            m_onRemoveShopItem.Invoke(this);
        }
    }
}
