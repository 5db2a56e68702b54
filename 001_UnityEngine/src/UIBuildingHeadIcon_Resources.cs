/*
 * Drives the head icon above a factory building, using the icon, state, animations and building
 * data of its UIBuildingHeadIcon base. OnSetData binds the factory, its researched equipment and
 * its product icon. OnSwitchState activates the child object for the normal, select or influenced
 * state. While the state is normal, OnUpdate refreshes the icon, the count, the rock animation and
 * the storage bar. A click opens the diamond shop when selected; otherwise it harvests output or
 * shows a dialog when nobody works there. The static bubble counter is shared with
 * UIHeadIconSelect_Factory.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;

public class UIBuildingHeadIcon_Resources : UIBuildingHeadIcon
{
    public Slider m_storageSlider;
    public Image m_sliderColor;
    public Text m_count;
    public GameObject m_fullStorageImg;
    public Animation m_alphaAnim;

    public GameObject m_normalObj;
    public GameObject m_onSelectObj;
    public GameObject m_onInfulenceObj;
    public Text m_peopleCount;
    public Image m_equipmentIcon;

    public BuildingData_Factory m_factoryBuilding;
    [NonSerialized]
    public ObjBuildingEquipmentData m_equipmentData;

    /// <summary>
    /// The last count shown, which ChangeCount uses to detect a count crossing zero.
    /// </summary>
    private double m_lastCount = 0;
    private TT2Helper.PrefabIcon m_normalIcon;

    /// <summary>
    /// One value shared by every instance; UIHeadIconSelect_Factory reads and changes it to decide
    /// when its bubble may appear.
    /// </summary>
    public static int m_clickNoShowBubbleTimes = 0;

    public override EBuildingType BuildingType
    {
        get
        {
            return EBuildingType.Factory;
        }
    }

    /// <summary>
    /// The full-storage image and the icon never show together: the image appears only in the
    /// normal state with full storage, and the icon appears whenever the image is hidden.
    /// </summary>
    protected override void OnUpdate()
    {
        TT2Helper.SetGameObjectActive(m_fullStorageImg, m_iconState == EBuildingHeadIconState.normal && m_factoryBuilding.m_storageIsFull);
        TT2Helper.SetGameObjectActive(m_icon.gameObject, !m_fullStorageImg.activeSelf);

        switch (m_iconState)
        {
            // An influenced icon switches to the population icon and an empty bar.
            case EBuildingHeadIconState.influenced:
                {
                    TT2Helper.LoadSprite(m_icon, EIconType.Icon_Proportion_of_population, EAtlasType.City);
                    m_storageSlider.value = 0;
                    break;
                }
            case EBuildingHeadIconState.select:
                {
                    break;
                }
            case EBuildingHeadIconState.normal:
                {
                    // icon
                    if (m_factoryBuilding.m_storageIsFull)
                    {
                        // A full store swaps the product icon for the collect icon.
                        TT2Helper.LoadSprite(m_icon, EIconType.Icon_Get, EAtlasType.Function);
                    }
                    else
                    {
                        TT2Helper.LoadSprite(m_icon, m_normalIcon.m_iconName, m_normalIcon.m_iconAtlas);
                    }

                    // count
                    ChangeCount(m_factoryBuilding.ProductionCount);

                    // The rock animation is handled only when the jump clip set by OnSwitchState
                    // has finished, or when the rock clip is already the current clip; while the
                    // jump is still playing, nothing here changes.
                    if ((m_jumpAnim.clip.name.Equals(m_jumpAnimClip.name) && !m_jumpAnim.isPlaying)
                        || m_jumpAnim.clip.name.Equals(m_rockAnimClip.name))
                    {
                        if (m_factoryBuilding.m_storageIsFull)
                        {
                            if (!m_jumpAnim.isPlaying)
                            {
                                // The rock clip is started only when nothing is playing, so it is
                                // not restarted on every update.
                                TT2Helper.PlayAnim(m_jumpAnim, m_rockAnimClip, false, false);
                            }
                        }
                        else
                        {
                            if (m_jumpAnim.isPlaying)
                            {
                                // Once storage is no longer full, the rock is stopped, and scale
                                // and rotation are set back because stopping leaves the transform
                                // in the last pose the clip gave it.
                                TT2Helper.StopAnim(m_jumpAnim);
                                m_jumpAnim.transform.localScale = Vector3.one;
                                m_jumpAnim.transform.localRotation = Quaternion.Euler(Vector3.zero);
                            }
                        }
                    }
                    else if (m_jumpAnim.clip.name.Equals(m_rockAnimClip.name) && m_jumpAnim.isPlaying)
                    {
                        if (!m_factoryBuilding.m_storageIsFull)
                        {
                            TT2Helper.StopAnim(m_jumpAnim, m_rockAnimClip);
                            m_jumpAnim.transform.localScale = Vector3.one;
                            m_jumpAnim.transform.localRotation = Quaternion.Euler(Vector3.zero);
                        }
                    }

                    // progress bar
                    if (m_factoryBuilding.m_storageIsFull)
                    {
                        // With full storage the bar is held at zero.
                        m_storageSlider.value = 0;
                    }
                    else if (m_storageSlider.value != m_factoryBuilding.ResProgressBar)
                    {
                        // The bar and its colour are written only when the progress value changed;
                        // the colour comes from the equipment data.
                        m_storageSlider.value = m_factoryBuilding.ResProgressBar;
                        m_sliderColor.color = TT2Helper.EquipmentGetColor(m_equipmentData);
                    }
                    break;
                }
            default:
                break;
        }
    }

    protected override void OnSetData(BuildingData_Base buildingData)
    {
        // Casts the building data held by the base class; for any building that is not a
        // BuildingData_Factory, the cast gives null.
        m_factoryBuilding = m_buildingData as BuildingData_Factory;
        // The equipment is found by the building's series id; it later sets the bar colour, the
        // equipment icon and the select panel's contents.
        m_equipmentData = Singleton<GameSaver>.Instance.Recoder.m_researchSys.GetEquipmentDataByBuildingSeriesId(m_factoryBuilding.m_BUILDING_DATA.m_seriesId);
        m_normalIcon = TT2Helper.GetPrefabIcon(m_factoryBuilding.m_BUILDING_DATA.m_productId);
        // Setting m_lastCount first means the ChangeCount below sees no change, so the first bind
        // shows the count without playing the fade animation.
        m_lastCount = m_factoryBuilding.ProductionCount;
        ChangeCount(m_factoryBuilding.ProductionCount);
        // An empty factory fades its icon to 0.4 alpha and any other factory to full alpha.
        SetIconAlpha(m_factoryBuilding.ProductionCount == 0 ? 0.4f : 1f);
    }

    /// <summary>
    /// Only a selected house influences a factory.
    /// </summary>
    public override bool BeInfulenced(BuildingData_Base selectBuilding)
    {
        return selectBuilding.m_BUILDING_DATA.m_type == EBuildingType.House;
    }

    protected override void OnSwitchState(EBuildingHeadIconState state, BuildingData_Base selectBuilding = null)
    {
        // Each state switch restarts the jump clip, and OnUpdate waits for it to finish before any
        // rock animation.
        TT2Helper.PlayAnim(m_jumpAnim, m_jumpAnimClip, true, true);
        // m_obj is hidden while selected; exactly one of the three state objects is active in the
        // normal, select or influenced state, and none in any other state.
        TT2Helper.SetGameObjectActive(m_obj, m_iconState != EBuildingHeadIconState.select);
        TT2Helper.SetGameObjectActive(m_normalObj, m_iconState == EBuildingHeadIconState.normal);
        TT2Helper.SetGameObjectActive(m_onSelectObj, m_iconState == EBuildingHeadIconState.select);
        TT2Helper.SetGameObjectActive(m_onInfulenceObj, m_iconState == EBuildingHeadIconState.influenced);
        // This reads m_equipmentData directly, so OnSetData must have found equipment for the
        // building's series.
        TT2Helper.LoadSprite(m_equipmentIcon, TT2Helper.GetPrefabIcon(m_equipmentData.m_equipmentId));

        switch (m_iconState)
        {
            case EBuildingHeadIconState.influenced:
                {
                    int peopleCount = 0;
                    // Counts the people of the selected house that WorkAtHear returns for this
                    // building's position; with no house or no match, the count stays 0.
                    if (selectBuilding != null && selectBuilding.m_BUILDING_DATA.m_type == EBuildingType.House)
                    {
                        var houseBuilding = (BuildingData_House)selectBuilding;
                        var somePeople = houseBuilding.m_housePeople.WorkAtHear (m_buildingData.m_pos);
                        if (somePeople != null)
                        {
                            peopleCount = somePeople.m_peopleCount;
                        }
                    }
                    TT2Helper.SetText(m_peopleCount, (double)peopleCount);
                    break;
                }
            case EBuildingHeadIconState.normal:
                {
                    ChangeCount(m_factoryBuilding.ProductionCount);
                    break;
                }
            default:
                break;
        }
    }

    protected override void OnPointerClick_Inherit(PointerEventData eventData)
    {
        switch (m_iconState)
        {
            case EBuildingHeadIconState.select:
                {
                    // While m_teacherMgr reports teaching, clicks on a selected icon are ignored.
                    if (TT2ControlCenter.Instance.m_teacherMgr.IsTeaching)
                    {
                        return;
                    }
                    // The selection is cancelled before the diamond shop for this building's
                    // series is opened.
                    TT2ControlCenter.Instance.CancelSelectBuilding();
                    GameSystem.EventMgr.TriggerEvent(new Show_DiamondShop_Args(m_buildingData.m_BUILDING_DATA.m_seriesId));
                    break;
                }
            default:
                {
                    // Outside the normal building-operation state, clicks on an icon that is not
                    // selected do nothing.
                    if (TT2ControlCenter.Instance.m_buildingOperation.State == EBuildingOperationState.Normal)
                    {
                        // Pending output is harvested, and a Teacher_ClickFactoryHarvest event
                        // carries the building's position.
                        if (m_factoryBuilding.ProductionCount > 0)
                        {
                            GameSystem.EventMgr.TriggerEvent(new HarvestBuilding_HandlerEventArgs(m_buildingData));
                            GameSystem.EventMgr.TriggerEvent(
                                new GameEvent(EEventType.Teacher_ClickFactoryHarvest,
                                new Teacher_ClickFactoryHarvest_HandlerEventArgs(m_buildingData.m_pos)));
                        }
                        else if (m_factoryBuilding.m_workPeople.m_peopleCount == 0)
                        {
                            // With no output and no workers, a message dialog is shown; with no
                            // output but some workers, the click does nothing.
                            ShowAskDialog_HandlerEventArgs.DialogData dialogData = new ShowAskDialog_HandlerEventArgs.DialogData
                            {
                                m_content = "没有居民工作,快去建造住宅吧"
                            };
                            GameSystem.EventMgr.TriggerEvent(new ShowAskDialog_HandlerEventArgs(dialogData, false, null));
                        }
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// Plays the alpha animation forward when the count rises from 0 and backward when it falls to
    /// 0: 0 to 5 plays, 5 to 8 plays nothing, and 8 to 0 plays back. The text is hidden for counts
    /// of 0 or below, and a nonzero maxCount switches the text to the count/max form.
    /// </summary>
    private void ChangeCount(double count, double maxCount = 0)
    {
        if (m_lastCount != count)
        {
            if (m_lastCount == 0)
            {
                TT2Helper.PlayAnim(m_alphaAnim, null, false, false);
            }
            else if (count == 0)
            {
                TT2Helper.PlayBackAnim(m_alphaAnim, null, false);
            }
            m_lastCount = count;
        }
        TT2Helper.SetGameObjectActive(m_count, count > 0);

        if (maxCount == 0)
        {
            TT2Helper.SetText(m_count, count);
        }
        else
        {
            TT2Helper.SetText(m_count, "{0}/{1}", count, maxCount);
        }
    }

    /// <summary>
    /// Tweens only the alpha and keeps the icon's current colour; with no icon, nothing is tweened.
    /// </summary>
    private void SetIconAlpha(float alpha)
    {
        if (m_icon != null)
        {
            Color color = m_icon.color;
            color.a = alpha;
            m_icon.DOColor(color, TT2Helper.m_doTweenDuration);
        }
    }
}
