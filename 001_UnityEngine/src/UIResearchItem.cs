/*
 * A grid cell for one equipment research series. SetData_Inherit binds the equipment data, clears
 * the selection mark and calls RefreshUI. RefreshUI looks up the equipment and series rows,
 * chooses between the locked and normal views, and fills the icon, level, name, description,
 * experience slider, buy-exp price and buff rows that compare this level with the next. The buy
 * button spends on experience for the series. On an experience gain or upgrade it refreshes; an
 * upgrade also plays a sound, records two operations and reports the level to the tutorial
 * conditions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIResearchItem : UIPrefab
{
    public GameObject m_lockObj;
    public Text m_lockTx;
    public GameObject m_normalObj;
    public Image m_icon;
    public Image m_bg;
    public Text m_level;
    public Text m_name;
    public Text m_desc;
    public TT2Grid m_buffGrid;
    public Slider m_expSlider;
    public UIButtonListenEnoughMoney m_buyExpBtn;

    [NonSerialized]
    public ObjBuildingEquipmentData m_equipmentData;
    public GameObject m_selectObj;

    protected override void Awake_Inherit()
    {
        if (m_buyExpBtn)
            m_buyExpBtn.AddListener(() =>
            {
                // The purchase is made by series id, not by the current equipment id.
                BuyExpRes result = Singleton<GameSaver>.Instance.Recoder.m_researchSys.BuyExp(m_equipmentData.m_seriesId);
                switch (result.m_res)
                {
                    case BuyExpRes.EBuyExpRes.AddExp:
                        RefreshUI();
                        TT2ControlCenter.Instance.PlayerOperation(EPlayerOperationType.EquipmentAddExp, 0, 1d);
                        UIBuildingHeadIcon_Resources.m_clickNoShowBubbleTimes = DICT_SERVER_CONSTANT.Para[16001].VALUE1;
                        break;

                    case BuyExpRes.EBuyExpRes.Upgrade:
                        RefreshUI();
                        UnitySingleton<AudioClipManager>.Instance.PlayAudio(AudioClipScene.Equirement_LevelUp);
                        TT2ControlCenter.Instance.PlayerOperation(EPlayerOperationType.EquipmentAddExp, 0, 1d);
                        TT2ControlCenter.Instance.PlayerOperation(EPlayerOperationType.EquipmentUpgrade, result.m_seriesId, 1d);

                        // The level is read from m_equipmentData after the purchase and the
                        // refresh.
                        UnitySingleton<TeacherConditionMrg>.Instance.OnUpdateEquipmentLevel(m_equipmentData.m_level);
                        break;

                    // MaxLevel and Fail only show a tip and do not refresh the cell.
                    case BuyExpRes.EBuyExpRes.MaxLevel:
                        TT2Helper.ShowTips("等级提升到最大!");
                        break;

                    case BuyExpRes.EBuyExpRes.Fail:
                        TT2Helper.ShowTips("购买失败!");
                        break;
                }
            });
    }

    protected override void SetData_Inherit(IList datas, int index)
    {
        m_equipmentData = datas[index] as ObjBuildingEquipmentData;
        Select(false);
        RefreshUI();
    }

    public override void RefreshUI()
    {
        EQUIPMENT_DATA DATA;

        // When the equipment row is missing, DATA stays null and this block is skipped. The slider
        // and price below still update, and the DATA null checks guard the rest.
        if (DICT_EQUIPMENT.Para.TryGetValue(m_equipmentData.m_equipmentId, out DATA))
        {
            bool isUnlock = false;
            // Series id 0 is gated on the StorageUpgrade function; any other series is gated on
            // EquipmentUpgrade.
            if(DATA.GO_FACTORY_SERIES_ID == 0)
            {
                isUnlock = Singleton<GameSaver>.Instance.Recoder.m_systemValue.ContainsFunc(ETeacherOpenFunctionType.StorageUpgrade);
            }
            else
            {
                isUnlock = Singleton<GameSaver>.Instance.Recoder.m_systemValue.ContainsFunc(ETeacherOpenFunctionType.EquipmentUpgrade);
            }

        // The locked view shows when the data is locked or the function is not open; the normal
        // view shows only when neither holds.
        TT2Helper.SetGameObjectActive(m_lockObj, m_equipmentData.m_isLock || !isUnlock);
        TT2Helper.SetGameObjectActive(m_normalObj, m_equipmentData.m_isLock ? false : isUnlock);

        EQUIPMENT_SERIES_DATA SERIES_DATA = null;
        // A missing series row ends RefreshUI here, so the slider, price, buff rows and button
        // visibility are not updated.
        if (!DICT_EQUIPMENT_SERIES.Para.TryGetValue(m_equipmentData.m_seriesId, out SERIES_DATA))
            return;

        // The locked path also returns early, showing only the series unlock text.
        if (m_equipmentData.m_isLock || !isUnlock)
        {
            TT2Helper.SetText(m_lockTx, SERIES_DATA.UNLOCK_TXT);
            return;
        }

        if (m_icon)
        {
            TT2Helper.LoadSprite(m_icon, DATA.SPRITE, DATA.ATLAS);
            m_bg.color = TT2Helper.EquipmentGetColor(m_equipmentData);
        }

        TT2Helper.SetText(m_level, "Lv.{0}", DATA.LEVEL);

        if (m_name)
        {
            TT2Helper.SetText(m_name, DATA.NAME);
        }
        TT2Helper.SetText(m_desc, DATA.DESCRIPTION);
        }

        TT2Helper.SetValue(m_expSlider, m_equipmentData.ExpSlider);

        ItemData consume = m_equipmentData.GetBuyExpConsume();

        if (m_buyExpBtn)
        {
            m_buyExpBtn.SetMoney(consume);
        }

        EQUIPMENT_DATA NEXT_LEVEL_DATA = null;
        // The next-level row is only looked up while the equipment can still upgrade. At max level
        // it stays null, so every change string stays empty.
        if (DATA != null && TT2Helper.EquipmentCanUpgrade(DATA.ID))
        { 
            DICT_EQUIPMENT.Para.TryGetValue(TT2Helper.EquipmentGetNextLevelId(DATA.ID), out NEXT_LEVEL_DATA);
        }

        if (m_buffGrid && DATA != null)
        {
            List<UIResearchBuffItemData> datas = new List<UIResearchBuffItemData>();
            // House gets two buff rows and Factory gets one; any other type passes an empty list
            // to the grid.
            switch (TT2Helper.EquipmentGetDresserType(DATA.ID))
            {
                case EBuildingType.House:
                    {
                        string sv1 = string.Empty;
                        if (NEXT_LEVEL_DATA != null)
                        {
                            // The change is next minus current, e.g. 0.10 to 0.15 gives "+5%". A
                            // negative change carries its own minus sign, and no change gives an
                            // empty string.
                            float si = NEXT_LEVEL_DATA.HOUSE_INCREASE_OUTPUT - DATA.HOUSE_INCREASE_OUTPUT;
                            if (si != 0)
                            {
                                sv1 = string.Format("{0}{1}%", si > 0 ? "+" : string.Empty, Mathf.RoundToInt(si * 100));
                            }
                        }

                        datas.Add(new UIResearchBuffItemData(string.Format(DICT_SERVER_CONSTANT.Para[2001].VALUE3, DATA.HOUSE_INCREASE_OUTPUT * 100), sv1));
                        string sv2 = string.Empty;
                        if (NEXT_LEVEL_DATA != null)
                        {
                            // The order is reversed here (current minus next), so a shorter cycle
                            // at the next level shows as a gain. The description shows (1 − cycle)
                            // × 100, e.g. 0.8 reads 20.
                            float si = DATA.HOUSE_INCREASE_WORK_CYCLE - NEXT_LEVEL_DATA.HOUSE_INCREASE_WORK_CYCLE;
                            if (si != 0)
                            {
                                sv2 = string.Format("{0}{1}%", si > 0 ? "+" : string.Empty, Mathf.RoundToInt(si * 100));
                            }
                        }
                        datas.Add(new UIResearchBuffItemData(string.Format(DICT_SERVER_CONSTANT.Para[2002].VALUE3, (1f - DATA.HOUSE_INCREASE_WORK_CYCLE) * 100), sv2));
                    }
                    break;
                case EBuildingType.Factory:
                    {
                        string sv4 = string.Empty;
                        if (NEXT_LEVEL_DATA != null)
                        {
                            // The storage change is next minus current, formatted like the output
                            // change.
                            float si = NEXT_LEVEL_DATA.FACTORY_INCREASE_STORAGE - DATA.FACTORY_INCREASE_STORAGE;
                            if (si != 0)
                            {
                                sv4 = string.Format("{0}{1}%", si > 0 ? "+" : string.Empty, Mathf.RoundToInt(si * 100));
                            }
                        }
                        datas.Add(new UIResearchBuffItemData(string.Format(DICT_SERVER_CONSTANT.Para[2003].VALUE3, DATA.FACTORY_INCREASE_STORAGE * 100), sv4));
                    }
                    break;
            }
            m_buffGrid.CreateChildren(datas);
        }

        if (m_buyExpBtn)
        {
            // The buy-exp button is hidden once the equipment can no longer upgrade.
            TT2Helper.SetGameObjectActive(m_buyExpBtn.gameObject, TT2Helper.EquipmentCanUpgrade(m_equipmentData.m_equipmentId));
         }
        

    }

    public void Select(bool select)
    {
        TT2Helper.SetGameObjectActive(m_selectObj, select);
    }

}
