/*
 * Drives the building shop cards and the row of random-card slots. A card creates a shrunken,
 * spinning 3D copy of its building when a drag begins and keeps it in front of the main camera
 * under the pointer. During the drag it casts a ray to find the floor cell below and highlights
 * that cell. When the drag ends it releases the drag objects and tries to buy onto the last
 * highlighted cell. UIRandomBuildingCard adds play/remove animations, a trash target and hover
 * hiding. UIBuildingShopRandomBuilding fills its slots from the saved random shop in response to
 * events and timer callbacks, and rewires each slot's buy and remove callbacks whenever it gets a
 * card.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIBuildingCard : UIPrefab
{    
    public List<GameObject> m_lockObj = new List<GameObject>();
    public List<GameObject> m_normalObj = new List<GameObject>();
    public Text m_lockTx;
    public BuildingCardData m_data;
    public Image m_icon;
    public UIItem m_price;
    public Text m_nameTx;
    public Image m_productionIcon;
    public GameObject m_redPointObj;
    public GameObject m_selectObj;
    private Vector3 m_startScale;
    /// <summary>
    /// Factor applied to the prefab's own scale while dragging; a prefab at scale 1 becomes 0.005.
    /// </summary>
    float m_localScale = 0.005f;
    /// <summary>
    /// Only one drag model exists per card; CreateDragObjBuilding releases any earlier one before
    /// creating a new one.
    /// </summary>
    protected GameObject m_dragObjBuilding;//拖着进来的建筑
    DragBuildingFx m_dragFx;
    /// <summary>
    /// Last floor under the drag ray; BuyBuilding reads it, so it must stay set until the purchase
    /// attempt finishes.
    /// </summary>
    protected FloorObj m_currentRayFloor;//从屏幕射线出发到地板获得数据
    ShopRayObjFx m_currentRayFloorFx;
    DoTweenData_Base m_tweenData;
    protected override void SetData_Inherit(IList datas, int index)
    {
        SetData((BuildingCardData)datas[index]);
    }

    protected override void OnBeginDrag_Inherit(PointerEventData eventData)
    {
        // A card without building data is the locked view and ignores dragging.
        if (m_data.m_buildingCard == null)
        {
            return;
        }

        SetRedDotActive(false);

        // When the building can't be bought, no drag model or floor highlight is created.
        if (!Singleton<GameSaver>.Instance.Recoder.m_buildingShop.CanBuyBuilding(m_data.m_buildingCard))
        {
            return;
        }

        TT2ControlCenter.Instance.HideBusinessman();

        CreateDragObjBuilding();
    }

    protected void CreateDragObjBuilding()
    {
        TT2Helper.SetGameObjectActive(m_selectObj, true);
        if (m_tweenData != null)
        {
            m_tweenData.Stop();
        }
        // Cleans up a drag model left from an earlier drag that didn't end, and shows its effect
        // again as ReleaseDragObject would.
        if (m_dragObjBuilding != null)//释放原来拖动的建筑物
        {
            ObjectManager.Instance.ReleaseObject(m_dragObjBuilding);
            if (m_dragFx != null)
            {
                m_dragFx.Show();
            }
        }
        //释放原来指向的底板
        if (m_currentRayFloorFx != null)
        {
            ObjectManager.Instance.ReleaseObject(m_currentRayFloorFx.gameObject);
        }

        // The floor highlight is created first and parked at 1000,1000,1000, out of view, until
        // ShowCurrentRayFloorFx places it on a floor.
        GameObject floorRayRefreashObj = ObjectManager.Instance.InstantiateObject(EFxType.Fx_SelectBuilding_1);

        if (floorRayRefreashObj)
        {
            m_currentRayFloorFx = floorRayRefreashObj.GetComponent<ShopRayObjFx>();
            m_currentRayFloorFx.transform.localPosition = new Vector3(1000, 1000, 1000);
        }

        m_dragObjBuilding = ObjectManager.Instance.InstantiateObject(m_data.m_prefabPath, true);
        TT2Helper.SetChildGameObject(m_dragObjBuilding, (x) =>
        {
            // Clears the static flag on every child, so the moving model isn't treated as static
            // scenery.
            x.isStatic = false;
        });
        m_dragObjBuilding.transform.localPosition = Vector3.zero;
        m_dragObjBuilding.transform.localRotation = Quaternion.Euler(0,180,0);
        // The scale is saved before shrinking so ReleaseDragObject can restore it before handing
        // the object back.
        m_startScale = m_dragObjBuilding.transform.localScale;
        m_tweenData = DoTweenSelf.Instance.DoLocalRotate(m_dragObjBuilding.transform, 30);
        m_dragObjBuilding.transform.localScale *= m_localScale;
        // Without colliders the dragged model can't be hit by physics raycasts such as the floor
        // ray.
        TT2Helper.TT2_RemoveComponents<Collider>(m_dragObjBuilding);
        m_dragFx = m_dragObjBuilding.GetComponentInChildren<DragBuildingFx>();
        if (m_dragFx != null)
        {
            // The building's own drag effect stays hidden while the model is a cursor copy.
            m_dragFx.Hide();
        }
    }

    protected override void OnDrag_Inherit(UnityEngine.EventSystems.PointerEventData eventData)
    {
        if (m_data.m_buildingCard == null)
        {
            return;
        }
        // The model moves even when the ray hits nothing; the highlight only updates when
        // something is hit.
        MoveDragObjBuilding();

        GameObject hitGameObject = TT2Helper.Get3DCameraRayObj();
        if (hitGameObject != null)
        {
            FloorObj floorObj = hitGameObject.GetComponentInParent<FloorObj>();
            ShowCurrentRayFloorFx(floorObj);
        }
    }

    protected void MoveDragObjBuilding()
    {
        if(m_dragObjBuilding!=null)
        {
            // Adding 1 to z puts the model one unit in front of the main camera at the pointer
            // position.
            m_dragObjBuilding.transform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition + new Vector3(0, 0, 1));
        }
    }

    protected void ShowCurrentRayFloorFx(FloorObj floorObj)
    {
        // Recolors and moves the highlight only when the floor changes. Floors count as the same
        // when EqualsPos matches their positions, so re-hitting one cell does no work.
        if (floorObj!= null)
        {
            bool callShowFx = false;
            if (m_currentRayFloor == null)
            {
                m_currentRayFloor = floorObj;
                callShowFx = true;
            }
            else if (!TT2Helper.EqualsPos(m_currentRayFloor.m_data.m_pos, floorObj.m_data.m_pos))
            {
                m_currentRayFloor = floorObj;
                callShowFx = true;
            }
            if (callShowFx)
            {
                if (m_currentRayFloorFx != null)
                {
                    // Green marks a cell whose building is of type Space, which BuyBuilding
                    // accepts. Any other cell, including one with no building data, is red.
                    if (m_currentRayFloor.m_data.m_buildinData != null && EBuildingType.Space == m_currentRayFloor.m_data.m_buildinData.m_BUILDING_DATA.m_type)
                    {
                        m_currentRayFloorFx.ChangeColor(EShopRayObjColor.green);
                    }
                    else
                    {
                        m_currentRayFloorFx.ChangeColor(EShopRayObjColor.red);
                    }
                    
                    m_currentRayFloorFx.transform.localPosition = m_currentRayFloor.m_data.m_pos.m_localPosition ;
                    TT2Helper.SetGameObjectActive(m_currentRayFloorFx.gameObject, true);
                }
            }
        }
        else
        {
            // With no floor hit, the current floor is forgotten, so a drop here buys nothing.
            m_currentRayFloor = null;
            if (m_currentRayFloorFx != null)
            {
                TT2Helper.SetGameObjectActive(m_currentRayFloorFx.gameObject,false);
            }
        }
    }

    protected override void OnEndDrag_Inherit(UnityEngine.EventSystems.PointerEventData eventData)
    {
        if (m_data.m_buildingCard == null)
        {
            return;
        }
        // The release must come before the purchase, and the floor is cleared only after it,
        // because BuyBuilding reads m_currentRayFloor.
        TT2Helper.SetGameObjectActive(m_selectObj, false);
        ReleaseDragObject();
        BuyBuilding();
        m_currentRayFloor = null;
    }

    protected void ReleaseDragObject()
    {
        if (m_tweenData != null)
        {
            m_tweenData.Stop();
            m_tweenData = null;
        }
        if (m_currentRayFloorFx != null)
        {
            ObjectManager.Instance.ReleaseObject(m_currentRayFloorFx.gameObject);
            m_currentRayFloorFx = null;
        }
        if (m_dragObjBuilding != null)
        {
            // Restores the scale saved in CreateDragObjBuilding, undoing the 0.005 shrink before
            // the release.
            m_dragObjBuilding.transform.localScale = m_startScale;
            ObjectManager.Instance.ReleaseObject(m_dragObjBuilding);
            m_dragObjBuilding = null;
            if (m_dragFx != null)
            {
                m_dragFx.Show();
                m_dragFx = null;
            }
        }
    }

    protected virtual bool BuyBuilding()
    {
        // Returns true only when TT2ControlCenter.BuyBuilding succeeds. The building is read again
        // from the map at the floor's stored position, and only Space cells are buildable.
        if (m_currentRayFloor != null && m_currentRayFloor.m_data != null && m_currentRayFloor.m_data.m_buildinData != null)
        {
            CellPosition startPos = m_currentRayFloor.m_data.m_buildinData.m_pos;
            BuildingData_Base buildingData = TT2ControlCenter.Instance.m_mapData.GetBuildingData(startPos);
            if (buildingData != null)
            {
                if (EBuildingType.Space == buildingData.m_BUILDING_DATA.m_type)
                {
                    // During a tutorial that isn't a teacher mission, only the taught building
                    // type at the taught POSITION[0], POSITION[1] cell may be placed. Anything
                    // else fails silently.
                    if (!TT2ControlCenter.Instance.m_teacherMgr.IsTeacherMission && TT2ControlCenter.Instance.m_teacherMgr.IsTeaching)
                    {
                        if (!TT2ControlCenter.Instance.m_teacherMgr.m_TEACHER.BUILDING_TYPE_ID.Equals(m_data.BuildingTypeID) ||
                            !TT2Helper.EqualsPos(startPos, TT2ControlCenter.Instance.m_teacherMgr.m_TEACHER.POSITION[0], TT2ControlCenter.Instance.m_teacherMgr.m_TEACHER.POSITION[1]))
                        {
                            return false;
                        }
                    }

                    var currentPrice = this.m_data.m_buildingCard.m_price;
                    // Compares the bag count of the price item with the card's price count. When
                    // it is short, the player gets a tip and a sound, and no purchase happens.
                    if (Singleton<GameSaver>.Instance.Recoder.m_bag.GetItemCount(currentPrice.m_id) < currentPrice.m_count)
                    {
                        TT2Helper.ShowTips(string.Format("{0}不足",TT2Helper.GetPrefabName(m_data.m_buildingCard.m_price.m_id)));
                        UnitySingleton<AudioClipManager>.Instance.PlayAudio(AudioClipScene.Resources_NoEnough);
                    }
                    else if (TT2ControlCenter.Instance.BuyBuilding(m_data.m_buildingCard, startPos))
                    {
                        // m_onBuyFinish runs only after a successful purchase.
                        if(m_onBuyFinish != null)
                        {
                            m_onBuyFinish();
                        }                     
                        return true;
                    }
                }
                else
                {
                    // A non-Space cell plays the error sound and returns false.
                    UnitySingleton<AudioClipManager>.Instance.PlayAudio(AudioClipScene.Error);
                }
            }
        }
        return false;
    }

    protected override void OnPointerClick_Inherit(PointerEventData eventData)
    {
        SetRedDotActive(false);
    }

    public System.Action m_onBuyFinish;

    public virtual void SetData(BuildingCardData buildingCardData)
    {
        m_data = buildingCardData;
        // A null m_buildingCard shows the locked objects. The unlock text comes from the
        // building-type table and is left unchanged if the type isn't found.
        if (m_data.m_buildingCard == null)
        {
            m_normalObj.ForEach((x) =>
            {
                TT2Helper.SetGameObjectActive(x, false);
            });
            m_lockObj.ForEach((x) =>
            {
                TT2Helper.SetGameObjectActive(x, true);
            });
            BUILDING_TYPE_ID_DATA data = null;
            if (DICT_BUILDING_TYPE_ID.Para.TryGetValue(m_data.BuildingTypeID, out data))
            {
                TT2Helper.SetText(m_lockTx, data.UNLOCK_TXT);
            }
        }
        else
        {
            m_lockObj.ForEach((x) =>
            {
                TT2Helper.SetGameObjectActive(x, false);
            });
            m_normalObj.ForEach((x) =>
            {
                TT2Helper.SetGameObjectActive(x, true);
            });
            SetRedDotActive(m_data.m_buildingCard.m_isNew);
            TT2Helper.LoadSprite(m_icon, m_data.m_shopItemIcon.m_iconName, m_data.m_shopItemIcon.m_iconAtlas);
            m_price.SetData(m_data.m_buildingCard.m_price);
            // m_enoughMoneyItem is optional and only gets the price when assigned.
            if (m_enoughMoneyItem != null)
            {
                m_enoughMoneyItem.SetMoney(m_data.m_buildingCard.m_price);
            }

            TT2Helper.SetText(m_nameTx, m_data.BuildingName);
            TT2Helper.SetGameObjectActive(m_selectObj, false);
            // The production icon is always turned on, but only House and Factory load a new
            // sprite. Other types keep whatever sprite it already had.
            TT2Helper.SetGameObjectActive(m_productionIcon, true);

            switch (TT2Helper.GetBuildingType(m_data.BuildingID))
            {
                case EBuildingType.House:
                    TT2Helper.LoadSprite(m_productionIcon, EIconType.Icon_People, EAtlasType.Buff);
                    break;
                case EBuildingType.Factory:
                    BUILDING_FACTORY_DATA building_data = null;
                    // Factories show the icon of their PRODUCT_ID; a factory missing from the
                    // table keeps the old sprite.
                    if (DICT_BUILDING_FACTORY.Para.TryGetValue(m_data.BuildingID, out building_data))
                    {
                        TT2Helper.PrefabIcon icon = TT2Helper.GetPrefabIcon(building_data.PRODUCT_ID);
                        TT2Helper.LoadSprite(m_productionIcon, icon.m_iconName, icon.m_iconAtlas);
                    }
                    break;
                default:
                    break;
            }
            
        }
    }

    //***************************************************
    //*红点
    //***************************************************

    private void SetRedDotActive(bool b)
    {
        // Cards without a red-dot object skip this silently.
        if (m_redPointObj != null)
        {
            TT2Helper.SetGameObjectActive(m_redPointObj.gameObject, b);
        }
    }


    public UIButtonListenEnoughMoney m_enoughMoneyItem;
}

public class UIRandomBuildingCard : UIBuildingCard, IPointerEnterHandler, IPointerExitHandler
{
    public Image m_buildingBg;
    public DaldanexAnimation m_animation;
    public Action m_onRemoveShopItem;
    /// <summary>
    /// True while the pointer is over this card; OnDrag then hides the model and clears the floor
    /// highlight.
    /// </summary>
    bool m_isHoveringBtn;

    public Sprite m_normalBg;
    public Sprite m_diamondBg;
    public Sprite m_highLevelBg;

    public bool IsDraging { get; private set; }
    public bool IsPlayingAnim { get; private set; }
    public Text m_level;
    public Image m_levelObj;

    protected override SysEventData[] GetUIEventMap()
    {
        return new SysEventData[] {
            new SysEventData((int)EEventType.BuyBuilding, OnUpdatePrice),
        };
    }

    protected override void Awake_Inherit()
    {
        // Starts out as playing so the card can't be dragged until PlayCreateAnim has finished its
        // second clip.
        IsPlayingAnim = true;
        m_animation.Show();
    }

    //播放创建动画
    public void PlayCreateAnim()
    {
        // Plays RandomBuildingItem_2 and then RandomBuildingItem_3. IsPlayingAnim becomes false
        // only after the second clip's callback.
        TT2Helper.PlayAnimForward(m_animation, "RandomBuildingItem_2", () =>
        {
            TT2Helper.PlayAnimForward(m_animation, "RandomBuildingItem_3", () =>
            {
                IsPlayingAnim = false;
            });
        });
    }

    //逆播放创建动画
    public void RewindCreateAnim()
    {
        // Sets the playing flag again, which blocks dragging, and rewinds the two create clips in
        // reverse order.
        IsPlayingAnim = true;
        TT2Helper.RewindAnimation(m_animation, "RandomBuildingItem_3");
        TT2Helper.RewindAnimation(m_animation, "RandomBuildingItem_2");
    }

    //播放删除动画
    public void PlayRemoveAnim()
    {
        IsPlayingAnim = true;
        TT2Helper.PlayAnimForward(m_animation, "RandomBuildingItem_1", () =>
        {
            // The card's GameObject is destroyed when the remove clip ends, so the slot no longer
            // holds this card afterwards.
            Destroy(gameObject);
        });
    }

    bool OnUpdatePrice(IEvent evt)
    {
        // Runs on every BuyBuilding event. The price widget is refreshed only when the price count
        // isn't zero.
        if (m_data.m_buildingCard.m_price.m_count != 0)
        {
            m_price.SetData(m_data.m_buildingCard.m_price);
        }

        return false;
    }

    public override void SetData(BuildingCardData shopData)
    {
        base.SetData(shopData);
        int level = TT2Helper.GetBuildingLevel(m_data.BuildingID);
        // The level badge shows only from level 2 up. The level text is set in either case.
        TT2Helper.SetGameObjectActive(m_levelObj.gameObject, level > 1);
        TT2Helper.SetText(m_level, level);
        switch (shopData.m_buildingCard.m_cardType)
        {
            // Diamond cards hide the price widget; HighLevel and Normal cards show it. Each type
            // gets its own background sprite.
            case EBuildingCardType.Diamond:
                m_buildingBg.sprite = m_diamondBg;
                TT2Helper.SetGameObjectActive(m_price.gameObject, false);
                break;
            case EBuildingCardType.HighLevel:
                TT2Helper.SetGameObjectActive(m_price.gameObject, true);
                m_buildingBg.sprite = m_highLevelBg;
                break;
            case EBuildingCardType.Normal:
                TT2Helper.SetGameObjectActive(m_price.gameObject, true);
                m_buildingBg.sprite = m_normalBg;
                break;
        }
    }

    protected override void OnBeginDrag_Inherit(PointerEventData eventData)
    {
        if (m_data.m_buildingCard == null)
        {
            return;
        }

        // Drags that start during an animation are ignored. IsDraging stays false, so the drag and
        // end-drag handlers do nothing for them.
        if (IsPlayingAnim)
        {
            return;
        }

        if (TT2ControlCenter.Instance.m_teacherMgr.IsTeaching)
        {
            // The trash shows in every case outside a tutorial. During one, it shows only for a
            // SellBuilding step or a teacher mission.
            if ((ETeacherType)TT2ControlCenter.Instance.m_teacherMgr.m_TEACHER.TYPE == ETeacherType.SellBuilding || TT2ControlCenter.Instance.m_teacherMgr.IsTeacherMission)
            {
                TT2ControlCenter.Instance.m_uiController.ShowTrash();
            }
        }
        else
        {
            TT2ControlCenter.Instance.m_uiController.ShowTrash();
        }
        IsDraging = true;
        TT2ControlCenter.Instance.HideBusinessman();
        m_animation.Play(DaldanexAnimation.PlayMode.Forward, "RandomBuildingItem_Select");
        CreateDragObjBuilding();
    }

    protected override void OnDrag_Inherit(UnityEngine.EventSystems.PointerEventData eventData)
    {
        if (!IsDraging)
        {
            return;
        }
        MoveDragObjBuilding();

        // Hovering over the card hides the model, and floorObj stays null. Dropping back onto the
        // card therefore clears the highlight and buys nothing.
        if(m_dragObjBuilding!= null)
        TT2Helper.SetGameObjectActive(m_dragObjBuilding.gameObject, !m_isHoveringBtn);

        FloorObj floorObj = null;
        if (!m_isHoveringBtn)
        {
            GameObject hitGameObject = TT2Helper.Get3DCameraRayObj();
            if (hitGameObject != null)
            {
                floorObj = hitGameObject.GetComponentInParent<FloorObj>();
            }
        }
        ShowCurrentRayFloorFx(floorObj);
    }

    protected override void OnEndDrag_Inherit(PointerEventData eventData)
    {
        if (!IsDraging)
        {
            return;
        }
        // The base release and purchase run before the trash is hidden, because BuyBuilding reads
        // the trash's IsHovering.
        base.OnEndDrag_Inherit(eventData);
        IsDraging = false;
        TT2ControlCenter.Instance.m_uiController.HideTrash();
    }

    protected override bool BuyBuilding()
    {
        // Dropping on the trash removes the card through m_onRemoveShopItem and returns false
        // without buying.
        if (TT2ControlCenter.Instance.m_uiController.m_trash.IsHovering)
        {
            UnitySingleton<AudioClipManager>.Instance.PlayAudio(AudioClipScene.RemoveShopItem);
            if (m_onRemoveShopItem != null)
            {
                m_onRemoveShopItem();
            }
        }
        else
        {
            if (base.BuyBuilding()) 
            {
                return true; 
            }
            // A failed purchase plays the select animation backwards to put the card back in its
            // resting pose.
            m_animation.Play(DaldanexAnimation.PlayMode.Backwards, "RandomBuildingItem_Select");
        }
        return false;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        m_isHoveringBtn = false;
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        m_isHoveringBtn = true;
    }
    


}

public class UIBuildingShopRandomBuilding : UIBase, IInitSelf
{
    public Slider m_timeSlider;

    public UIRandomBuildingCardParent[] m_parents;

    public UIRandomBuildingCard ShopItem
    {
        get
        {
            // Returns the card in the first slot only.
            return m_parents[0].m_shopItem;
        }
    }

    public bool IsPlayingAnim
    {
        get
        {
            // True if any slot is animating.
            foreach (var item in m_parents)
            {
                if (item.m_isPlayingAnim)
                {
                    return true;
                }
            }

            return false;
        }
    }

    public Text m_cdTimeText;


    public Text m_remainCardCountText;


    public Button m_addRemoveCountBtn;

    public List<DOTweenAnimation> m_cardListTweens;
    public DaldanexAnimation m_cardCountAnim;
    protected override SysEventData[] GetUIEventMap()
    {
        return new SysEventData[]{
            new SysEventData((int)EEventType.Shop_NewBuilding,Shop_NewBuilding),
            new SysEventData((int)EEventType.DiamondShop_BuyBuilding,OnBuyBuildingWithDiamond),
            new SysEventData((int)EEventType.RandomBuilding_AddRemoveCount,AddRemoveCount),
        };
    }

    protected override void OnStarted()
    {
        m_addRemoveCountBtn.onClick.AddListener(() =>
        {
            // During a tutorial the button works only in a teacher mission.
            if (TT2ControlCenter.Instance.m_teacherMgr.IsTeaching)
            {
                if (!TT2ControlCenter.Instance.m_teacherMgr.IsTeacherMission)
                {
                    return;
                }
            }
            // Opens the ad popup. A successful ad raises RandomBuilding_AddRemoveCount, which
            // AddRemoveCount handles.
            GameSystem.EventMgr.TriggerEvent(new ShowPopout_HandlerEventArgs(EPopoutType.RemoveRandomBuildingAd));
        });
        foreach (var item in m_cardListTweens)
        {
            item.DORewind();
        }

        // The slider stays empty until the first OnPreTime tick sets its range.
        m_timeSlider.maxValue = 0;
        m_timeSlider.value = 0;
        m_timeSlider.wholeNumbers = true;

    }

    bool AddRemoveCount(IEvent evt)
    {
        // Adds ExtraCountByAd extra removals and reports the same amount to GameDataManager.
        Singleton<GameSaver>.Instance.Recoder.m_randomBuildingShop.m_randomCardCount.AddExtraRemoveCount(Singleton<GameSaver>.Instance.Recoder.m_randomBuildingShop.m_randomCardCount.ExtraCountByAd);
        UnitySingleton<GameDataManager>.Instance.OnAddRandomCardByAd(Singleton<GameSaver>.Instance.Recoder.m_randomBuildingShop.m_randomCardCount.ExtraCountByAd);
        UpdateRemainRemoveCountTx();

        for (int i = 0; i < m_parents.Length; i++)
        {
            // Only empty, unlocked slots receive a new card from GetNextCard for their index.
            if (m_parents[i].m_shopItem == null && !m_parents[i].IsLocking)
            {
                SetShopItem(Singleton<GameSaver>.Instance.Recoder.m_randomBuildingShop.GetNextCard(i), m_parents[i]);
            }
        }

        return false;
    }

    bool OnBuyBuildingWithDiamond(IEvent evt)
    {
        ObjRandomBuildingCard randomCard = evt.GetParam1() as ObjRandomBuildingCard;

        UpdateRemainRemoveCountTx();

        if (randomCard != null)
        {
            // The card carries its own slot index in m_index, which picks the slot to fill.
            SetShopItem(randomCard, m_parents[randomCard.m_index]);
        }

        return false;
    }

    bool Shop_NewBuilding(IEvent evt)
    {
        Shop_NewBuilding_HandlerArgs randomCard = evt.GetParam1() as Shop_NewBuilding_HandlerArgs;

        if (randomCard.m_randomCard != null)
        {
            SetShopItem(randomCard.m_randomCard, m_parents[randomCard.m_randomCard.m_index]);
        }
        return true;
    }

    public void InitSelf()
    {
        ///监听计时
        Singleton<GameSaver>.Instance.Recoder.m_randomBuildingShop.m_randomCardCount.m_onPreTime = OnPreTime;
        Singleton<GameSaver>.Instance.Recoder.m_randomBuildingShop.m_randomCardCount.m_onTimerFinished = OnTimerFinished;

        for (int i = 0; i < m_parents.Length; i++)
        {
            m_parents[i].InitSelf();
            // Every slot that starts unlocked reports its index to the saved shop.
            if (!m_parents[i].IsLocking)
            {
                Singleton<GameSaver>.Instance.Recoder.m_randomBuildingShop.UnlockCardIndex(i);
            }
        }
        // Cards are dealt only once the RandomBuilding function has been opened; otherwise the
        // slots stay as InitSelf left them.
        if(Singleton<GameSaver>.Instance.Recoder.m_systemValue.ContainsFunc(ETeacherOpenFunctionType.RandomBuilding))
        {
            for (int i = 0; i < m_parents.Length; i++)
            {
                if (!m_parents[i].IsLocking)
                {
                    UpdateRandomCard(m_parents[i]);
                }
                UpdateRemainRemoveCountTx();
            }
        }
        
    }

    void UpdateRemainRemoveCountTx()
    {
        TT2Helper.SetText(m_remainCardCountText, Singleton<GameSaver>.Instance.Recoder.m_randomBuildingShop.m_randomCardCount.RemainCardCount);

        // The count animation plays only when its object is active in the hierarchy; the text
        // updates in every case.
        if (m_cardCountAnim.gameObject.activeInHierarchy)
        {
            TT2Helper.PlayAnimForward(m_cardCountAnim, "RandomBuildingItem", null);
        }
    }

    public void OnUnlockCardParent(UIRandomBuildingCardParent parent)
    {
        int index = 0;
        // Finds the slot's index and stays at 0 if the slot isn't in m_parents.
        for (int i = 0; i < m_parents.Length; i++)
        {
            if (m_parents[i] == parent)
            {
                index = i;
                break;
            }
        }
        ObjRandomBuildingCard randomCard = null;
        // A card is drawn only when UnlockCardIndex returns true. Otherwise randomCard stays null
        // and the slot shows as empty.
        if (Singleton<GameSaver>.Instance.Recoder.m_randomBuildingShop.UnlockCardIndex(index))
        {
            randomCard = Singleton<GameSaver>.Instance.Recoder.m_randomBuildingShop.GetNextCard(index);
        }

        SetShopItem(randomCard, parent);
    }

    void OnTimerFinished()
    {
        // The slider is reset once the count is no longer cooling down.
        if (!Singleton<GameSaver>.Instance.Recoder.m_randomBuildingShop.m_randomCardCount.IsCoolDown)
        {
            m_timeSlider.maxValue = 0;
            m_timeSlider.value = 0;
        }

        UpdateRemainRemoveCountTx();

        foreach (var item in m_parents)
        {
            // Refills every slot left empty, then saves the shop state to memory.
            if (item.m_shopItem == null)
            {
                UpdateRandomCard(item);
            }
        }
        Singleton<GameSaver>.Instance.SaveToMemory();
    }

    void OnPreTime(int totalTime, int remainTime)
    {
        // The maximum is the total time and the value is the remaining time, so the bar shrinks as
        // time passes. Total 60 with 15 left gives a quarter-full bar.
        m_timeSlider.maxValue = totalTime;
        m_timeSlider.value = remainTime;
        m_timeSlider.wholeNumbers = true;
    }

    void OnBuyFinished(UIRandomBuildingCardParent parent)
    {
        // Raising BuyBuilding also makes every UIRandomBuildingCard refresh its price through
        // OnUpdatePrice.
        GameSystem.EventMgr.TriggerEvent(new GameEvent((int)EEventType.BuyBuilding));

        UpdateRemainRemoveCountTx();
        if (TT2ControlCenter.Instance.m_teacherMgr.IsTeaching)
        {
            TEACHER_DATA nextTeacher = null;
            // When the next tutorial step is AddRandomCards, the slot is left as it is for that
            // step to fill.
            if(DICT_TEACHER.Para.TryGetValue(TT2ControlCenter.Instance.m_teacherMgr.m_TEACHER.NEXT_ID, out nextTeacher)
                && (ETeacherType)nextTeacher.TYPE == ETeacherType.AddRandomCards)
            {
                return;
            }
        }
        UpdateRandomCard(parent);
    }

    void OnRemoveBuildingCard(UIRandomBuildingCardParent parent)
    {
        UpdateRemainRemoveCountTx();
        UpdateRandomCard(parent);
    }

    void UpdateRandomCard(UIRandomBuildingCardParent parent)
    {
        ObjRandomBuildingCard randomCard = null;
        int cardCount = Singleton<GameSaver>.Instance.Recoder.m_randomBuildingShop.m_randomCardCount.RemainCardCount;

        // A new card is drawn only when more cards remain than the slots currently show. With 3
        // remaining and 2 slots filled, 3 - 2 = 1 > 0, so a card is drawn; with 2 remaining the
        // slot shows empty.
        if (cardCount > 0)
        {
            int parentItemCount = 0;

            for (int i = 0; i < m_parents.Length; i++)
            {
                if (m_parents[i].m_shopItem != null)
                {
                    parentItemCount++;
                }
            }

            if (cardCount - parentItemCount > 0)
            {
                int index = 0;
                // Falls back to index 0 if the slot isn't found.
                for (int i = 0; i < m_parents.Length; i++)
                {
                    if (m_parents[i] == parent)
                    {
                        index = i;
                        break;
                    }
                }
                randomCard = Singleton<GameSaver>.Instance.Recoder.m_randomBuildingShop.GetNextCard(index);
            }
        }

        SetShopItem(randomCard, parent);
    }

    void SetShopItem(ObjRandomBuildingCard randomCard, UIRandomBuildingCardParent parent)
    {
        if (randomCard != null)
        {
            // The buy and remove callbacks are rewired on each new card, so they always point at
            // this panel's handlers for that slot.
            parent.CreateBuildingCard(randomCard);
            parent.m_onBuyFinished = OnBuyFinished;
            parent.m_onRemoveShopItem = OnRemoveBuildingCard;
        }
        else
        {
            //空的卡牌
            parent.ShowNoCard();
        }
    }
}
