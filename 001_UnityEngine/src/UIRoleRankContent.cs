/*
 * Shows the season rank-point list. The response listener lives from Awake to OnDestroy, and
 * ChangeRankType sends the ranking request. Each response is turned into RoleRankItem rows that
 * rebuild the scroll grid. Init clears the grid and sends the request at the end of the frame.
 */
using csproto;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIRoleRankContent : MonoBehaviour 
{

    public DaldanexScrollGrid m_rankScrollGrid;
    private List<RoleRankItem> m_items;

    void Awake() {

        SystemAddEvents();
    }

    void Start()
    {
        UIEvents();

    }

    void OnDestroy()
    {
        SystemDetachEvents();
    }

    public void Init()
    {
        Clear();

        StartCoroutine(DeleayShowLevel());

    }


    private IEnumerator DeleayShowLevel() {
        yield return new WaitForEndOfFrame();
        ChangeRankType();
    }

    private void UIEvents()
    {

    }

    void SystemAddEvents()
    {
        GameSystem.EventMgr.AddListener(CSProtoExtension.GetProtocolID(typeof(csproto.CSResSeasonRankPointRanking)), OnRespSeasonRankPoint);
    }

    void SystemDetachEvents()
    {
        GameSystem.EventMgr.DetachListener(CSProtoExtension.GetProtocolID(typeof(csproto.CSResSeasonRankPointRanking)), OnRespSeasonRankPoint);
    }


    public void Clear()
    {
        NGUITools.DestroyChildren(m_rankScrollGrid.m_grid.transform);
        m_rankScrollGrid.m_grid.Reposition();
        m_rankScrollGrid.m_scrollView.ResetPosition();
    }


    /// <summary>
    /// 切换不同排行状态的排行列表(赛季积分，称号，)
    /// </summary>
    public void ChangeRankType(int index = 0) {

        // Every index sends the same season ranking request.
        var req = new csproto.CSMsgReqBody();
        var bodyType = req.Construct(typeof(csproto.CSReqSeasonRankPointRanking));
        GameSystem.NetSys.SendMsg(req, bodyType);

    }

    bool OnRespSeasonRankPoint(IEvent evt)
    {
        var rsp = ((CSMsgResponse)evt.GetParam1()).Body;
        if (rsp.SeasonRankPointRanking.result == csproto.Result.RESULT_SUCCEED) {

            // Each successful response replaces the whole list, so rows never accumulate across
            // requests.
            m_items = new List<RoleRankItem>();

            foreach (var item in rsp.SeasonRankPointRanking.charLevelDatas)
            {
                var rankItem = new RoleRankItem();

                // Rank is the record's list position plus one, so the third record gets rank 3.
                rankItem.FillData(item, rsp.SeasonRankPointRanking.charLevelDatas.IndexOf(item) + 1);

                m_items.Add(rankItem);
            }
        }
        // On a failed result m_items is not rebuilt, so the grid is recreated from the previous
        // list.
        m_rankScrollGrid.CreateChildren<UIRoleRankContentItem>(m_items);
        m_rankScrollGrid.m_grid.Reposition();
        m_rankScrollGrid.m_scrollView.ResetPosition();

        return false;
    }
}
