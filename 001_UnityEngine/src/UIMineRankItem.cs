/*
 * Fills one mine ranking row: the shared ranking fields go to the base row and the mine count to
 * its own label.
 */
using csproto;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIMineRankItem : UIRankItem
{
    [SerializeField]
    private DaldanexLabel m_mineCount;

    public override void FillData(IList datas, int index)
    {
        var rankItem = (CSMineRankingItem)datas[index];
        FillData(rankItem.rankingItem);

        m_mineCount.Text = rankItem.mineCount.ToString();
    }
}
