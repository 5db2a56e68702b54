/*
 * Shows the player's own level-battle ranking row on a ranking page. The row is hidden on reset
 * and shown only when a record with a nonzero rank is filled in.
 */
using System.Collections.Generic;
using csproto;
using UnityEngine;

public class UILevelBattleRankPage : UIRankPage
{
    [SerializeField]
    private UIMyLevelBattleRecord m_myRankItem;

    List<CSLevelBattleRankingItem> m_ranking = null;


    public override void Reset()
    {
        base.Reset();
        m_myRankItem.gameObject.SetActive(false);
    }

    public void FillMyRankData(CSPlayerLevelBattleRankRecord playerRank)
    {
        if (playerRank != null)
        {
            // A rank of 0 hides the row. A null record leaves the row as it was.
            if (playerRank.rank!=0)
            {                
                m_myRankItem.FillItem(playerRank);
                m_myRankItem.gameObject.SetActive(true);
            }
            else
            {
                m_myRankItem.gameObject.SetActive(false);
            }
        }
    }

}
