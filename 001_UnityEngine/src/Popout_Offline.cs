/*
 * Offline-earnings popup that shows the stored offline items. They can be collected by paying a
 * cost for the constant-8006 multiplier, by watching an ad for the constant-8004 multiplier, or by
 * exiting with a multiplier of 1. Each path ends in GetReawrdByMutil, which animates the scaled
 * counts, grants the items with that multiplier and hides the popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class Popout_Offline : PopoutBase
{
    public TT2Grid m_grid;
    public Button m_consumeBtn;
    public Text m_consumeTxt;
    public UIItem m_consumeItem;
    public Button m_watchAd;
    public Text m_watchAdTxt;

    public Button m_exitBtn;

    /// <summary>
    /// Listeners are attached once here, while OnShowed refreshes the grid and texts on each show.
    /// </summary>
    protected override void OnAwaked()
    {
        if (m_consumeBtn)
        {
            m_consumeBtn.onClick.AddListener(() =>
            {
                // VALUE4[0] is the item id and VALUE4[1] the count, the same pair OnShowed puts
                // into ItemData.
                if (Singleton<GameSaver>.Instance.Recoder.m_bag.ReduceItem(DICT_SERVER_CONSTANT.Para[8006].VALUE4[0],
                    DICT_SERVER_CONSTANT.Para[8006].VALUE4[1]))
                    GetReawrdByMutil(DICT_SERVER_CONSTANT.Para[8006].VALUE1);
                else
                {
                    // If the payment fails, the popup stays open so another option can be picked.
                    TT2Helper.ShowTips("{0}不足", TT2Helper.GetPrefabName(DICT_SERVER_CONSTANT.Para[8006].VALUE4[0]));
                }
            });
        }

        if (m_watchAd)
        {
            m_watchAd.onClick.AddListener(() =>
            {
                UnitySingleton<Advertising>.Instance.ShowAD(AdScene.DoubleReward, OnADFinish, "离线双倍收益");
            });
        }

        if (m_exitBtn)
        {
            m_exitBtn.onClick.AddListener(() =>
            {
                GetReawrdByMutil(1);
            });
        }
    }

    protected override void OnShowed(IEvent evt)
    {
        base.OnShowed(evt);

        m_grid.CreateChildren(Singleton<GameSaver>.Instance.Recoder.m_map.m_offlineItem);

        TT2Helper.SetText(m_consumeTxt, DICT_SERVER_CONSTANT.Para[8006].VALUE3);
        m_consumeItem.SetData(new ItemData(DICT_SERVER_CONSTANT.Para[8006].VALUE4[0],
            DICT_SERVER_CONSTANT.Para[8006].VALUE4[1]));

        TT2Helper.SetText(m_watchAdTxt, DICT_SERVER_CONSTANT.Para[8004].VALUE3);
    }

    private void OnADFinish(bool result)
    {
        // A false result grants nothing and leaves the popup open.
        if (result)
        {
            GetReawrdByMutil(DICT_SERVER_CONSTANT.Para[8004].VALUE1);
        }
    }

    private void GetReawrdByMutil(int mutil)
    {
        UIItem[] uis = m_grid.GetChildren<UIItem>();
        foreach (UIItem ui in uis)
        {
            if ((bool)ui && (bool)ui.m_icon && ui.m_data.m_count > 0)
            {
                // The count is scaled in place on the cell's data; for example, 40 with multiplier
                // 2 flies as 80.
                ui.m_data.m_count *= mutil;
                GameSystem.EventMgr.TriggerEvent(new UIItemFly_HandlerEventArgs(ui.m_icon.transform.position,
                    null,
                    ui.m_data, EAddItemType.ui));
            }
        }
        // The grant itself goes to the map record, using the same multiplier.
        Singleton<GameSaver>.Instance.Recoder.m_map.GetOfflineItems(mutil);
        Hide();
    }
}
