/*
 * Shows the daily mission reward popup. LCL_ReceiveReward shows it with a list of CSItemInfo; it
 * rebuilds one icon per reward in the grid and then sends CSReqReceiveDailyMissionReward.
 * LevelCustomRankSys raises that event after the rank scene loads, and the confirm button only
 * hides the popup.
 */
using UnityEngine;
using System.Collections.Generic;
using csproto;

public class UICustomMapRewardReceive : UIBase
{
    public DaldanexIcon m_rewardPrefab;
    public UIGrid m_grid;
    public UIButton m_confirmBtn;

    List<CSItemInfo> m_data;


    protected override SysEventData[] GetUIEventMap()
    {
        SysEventData[] datas =
		{
			new SysEventData( (int)EventArgs.LCL_ReceiveReward, Show ),
		};
        return datas;
    }

    protected override void OnStarted()
    {
        UIEvent();
    }

    void UIEvent()
    {
        UIEventListener.Get(m_confirmBtn.gameObject).onClick = OnClick_HidePopFrame;
    }

    void OnClick_HidePopFrame(GameObject go)
    {
        Hide();
    }

    protected override void OnShowed(IEvent evt = null)
    {
        m_data = (List<CSItemInfo>)evt.GetParam1();

        // Old icons are removed first, so rewards from an earlier show are not kept; a null or
        // empty list hides the popup and sends nothing.
        NGUITools.DestroyChildren(m_grid.transform);

        if (m_data == null || m_data.Count <= 0)
        {
            Hide();
            return;
        }

        foreach (var reward in m_data)
        {
            TILE_PREFAB_DATA tp = null;
            // Each reward ID is looked up in the tile prefab table first, then in the items table;
            // an ID found in neither gets no icon.
            if (DICT_TILE_PREFAB.Para.TryGetValue((int)reward.id, out tp))
            {
                CreateRewardItem(tp.NAME, tp.ICON, (int)reward.count, m_grid.transform);
            }
            else
            {
                ITEMS_DATA items = null;
                if (DICT_ITEMS.Para.TryGetValue((int)reward.id, out items))
                {
                    CreateRewardItem(items.NAME, items.ICON, (int)reward.count, m_grid.transform);
                }
            }
        }
        m_grid.Reposition();


        //协议通知完成
        CSMsgReqBody reqBody = new CSMsgReqBody();
        // Sent once per non-empty show, after the icons are built.
        int sendResult = reqBody.Construct(typeof(CSReqReceiveDailyMissionReward));
        GameSystem.NetSys.SendMsg(reqBody, sendResult, 0);

    }

    void CreateRewardItem(string name, string iconPath, int count, Transform grid)
    {
        DaldanexIcon icon = (DaldanexIcon)Instantiate(m_rewardPrefab);
        icon.Name = name;
        icon.Count = count;
        icon.IconPath = iconPath;
        icon.gameObject.SetActive(true);
        // Assigning transform.parent keeps the world scale, so localScale is reset to one to fit
        // the grid.
        icon.transform.parent = grid;
        icon.transform.localScale = Vector3.one;
    }
}
