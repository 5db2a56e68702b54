/*
 * Displays and upgrades one businessman entry. SetBusinessmanData stores the entry and calls
 * RefreshUI, which looks up the series row and the businessman row. RefreshUI then shows either
 * the lock texts or the icon, background colour, name, level, description, buff rows, upgrade cost
 * and buy button. The buy handler set in Awake_Inherit calls BuyExp for the stored series and
 * redraws the card when experience was added or the level rose. m_data must be set before the
 * button is clicked or RefreshUI runs.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIBusinessmanUpgradeItem : UIInfoBaseItem
{
    public Image m_iconBg;

    public GameObject m_normalObj;
    public GameObject m_lockObj;

    public Text m_nameTx;
    public Text m_levelTx;
    public Text m_descTx;
    public TT2Grid m_buffGrid;
    public UIButtonListenEnoughMoney m_buyExpBtn;
    public UIItem m_buyExpNeedItem;
    public Text m_lockTipsTx;
    public Text m_lockDescTx;

    /// <summary>
    /// Set at runtime by SetBusinessmanData rather than by Unity serialization.
    /// </summary>
    [System.NonSerialized]
    public ObjBusinessmanData m_data;

    protected override void Awake_Inherit()
    {
        if (m_buyExpBtn)
        {
            m_buyExpBtn.AddListener(delegate ()
            {
                // Reads m_data at click time, so the card purchases for whichever entry it shows
                // at that moment.
                BuyExpRes res = Singleton<GameSaver>.Instance.Recoder.m_businessmanSys.m_businessman.BuyExp(m_data.m_seriesId);

                switch (res.m_res)
                {
                    case BuyExpRes.EBuyExpRes.Fail:
                        TT2Helper.ShowTips("购买失败!");
                        break;
                    // Adding experience and levelling up both redraw the card and report the
                    // AddExp operation; only a level-up also plays the sound and reports the
                    // upgrade.
                    case BuyExpRes.EBuyExpRes.AddExp:
                        {
                            RefreshUI();
                            TT2ControlCenter.Instance.PlayerOperation(EPlayerOperationType.BusinessmanAddExp);
                        }
                        break;
                    case BuyExpRes.EBuyExpRes.Upgrade:
                        {
                            RefreshUI();
                            UnitySingleton<AudioClipManager>.Instance.PlayAudio(AudioClipScene.Businessman_LevelUp);
                            TT2ControlCenter.Instance.PlayerOperation(EPlayerOperationType.BusinessmanAddExp);
                            TT2ControlCenter.Instance.PlayerOperation(EPlayerOperationType.BusinessmanUpgrade);
                            // Reads m_level after BuyExp, so it passes the level as it stands
                            // after the purchase.
                            UnitySingleton<TeacherConditionMrg>.Instance.OnUpdateBusinessmanLevel(m_data.m_level);
                        }
                        break;
                    case BuyExpRes.EBuyExpRes.MaxLevel:
                        TT2Helper.ShowTips("等级提升到最大!");
                        break;
                    // Missing money and missing data end silently with no tip or redraw.
                    case BuyExpRes.EBuyExpRes.NotEnoughMoney:
                    case BuyExpRes.EBuyExpRes.NotData:
                        break;
                }
            });
        }
    }

    public void SetBusinessmanData(ObjBusinessmanData data)
    {
        m_data = data;
        RefreshUI();
    }

    public override void RefreshUI()
    {
        BUSINESSMAN_SERIES_ID_DATA sdata;
        DICT_BUSINESSMAN_SERIES_ID.Para.TryGetValue(m_data.m_seriesId, out sdata);
        BUSINESSMAN_DATA data;
        DICT_BUSINESSMAN.Para.TryGetValue(m_data.m_businessmanId, out data);

        // If either table row is missing, the card and the new flag stay as they were.
        if (sdata == null || data == null)
        {
            return;
        }

        BUSINESSMAN_DATA nextLevelData;
        DICT_BUSINESSMAN.Para.TryGetValue(TT2Helper.GetBusinessmanNextLevelId(m_data.m_businessmanId), out nextLevelData);

        BUSINESSMAN_DATA LV1Data;
        DICT_BUSINESSMAN.Para.TryGetValue(TT2Helper.GetBusinessmanIdWithLevel(m_data.m_businessmanId, 1), out LV1Data);

        TT2Helper.SetGameObjectActive(m_normalObj, !m_data.m_isLock);
        TT2Helper.SetGameObjectActive(m_lockObj, m_data.m_isLock);

        if (m_data.m_isLock)
        {
            TT2Helper.SetText(m_lockDescTx, sdata.LOCK_DESC);
            TT2Helper.SetText(m_lockTipsTx, sdata.LOCK_TIPS);
            // The locked path returns before the new-flag check below, so a locked entry keeps its
            // new flag.
            return;
        }
        else
        {
            TT2Helper.LoadSprite(m_icon, data.ICON, data.ATLAS);
            Color color = Color.white;
            // The background changes only when BG_COLOR parses as an HTML colour such as
            // "#FF8800"; otherwise it keeps its previous colour.
            if (ColorUtility.TryParseHtmlString(data.BG_COLOR, out color))
            {
                m_iconBg.color = color;
            }

            TT2Helper.SetText(m_nameTx, data.NAME);
            TT2Helper.SetText(m_levelTx, "Lv.{0}", m_data.m_level);
            TT2Helper.SetText(m_descTx, data.DESCRIPTION);

            if (m_buffGrid)
            {
                var buffs = new List<UIResearchBuffItemData>();
                // "-" marks an empty upgrade text. Texts 1/2 and 3/4 each form one buff row, which
                // is skipped only when both are "-". A single "-" becomes an empty string, e.g.
                // "-" and "x" give the row ("", "x").
                var noBuffText = "-";
                if (!data.UPGRADE_TEXT_1.Equals(noBuffText) || !data.UPGRADE_TEXT_2.Equals(noBuffText))
                {
                    buffs.Add(new UIResearchBuffItemData(data.UPGRADE_TEXT_1.Equals(noBuffText) ? string.Empty : data.UPGRADE_TEXT_1, data.UPGRADE_TEXT_2.Equals(noBuffText) ? string.Empty : data.UPGRADE_TEXT_2));
                }
                if (!data.UPGRADE_TEXT_3.Equals(noBuffText) || !data.UPGRADE_TEXT_4.Equals(noBuffText))
                {
                    buffs.Add(new UIResearchBuffItemData(data.UPGRADE_TEXT_3.Equals(noBuffText) ? string.Empty : data.UPGRADE_TEXT_3, data.UPGRADE_TEXT_4.Equals(noBuffText) ? string.Empty : data.UPGRADE_TEXT_4));
                }
                m_buffGrid.CreateChildren(buffs);
            }

            // The same cost feeds both the cost display and the buy button's money check.
            ItemData needItem = new ItemData(data.NEED_ITEM_ID, data.NEED_ITEM_COUNT);

            if (m_buyExpNeedItem)
            {
                m_buyExpNeedItem.SetData(needItem);
            }

            if (m_buyExpBtn)
            {
                TT2Helper.SetGameObjectActive(m_buyExpBtn.gameObject, TT2Helper.BusinessmanCanUpgrade(m_data.m_businessmanId));
                m_buyExpBtn.SetMoney(needItem);
            }
        }

        // The new flag is cleared and saved the first time an unlocked card is fully drawn, so
        // later red-point checks no longer count this entry as new.
        if (m_data.m_isNew)
        {
            m_data.SetNotNew();
            Singleton<GameSaver>.Instance.SaveToMemory();
        }
    }
}
