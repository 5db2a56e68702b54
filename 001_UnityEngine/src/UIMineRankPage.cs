/*
 * Shows the player's own mine ranking row on a ranking page. The row is hidden on reset and
 * revealed only for a non-null record with a nonzero Rank; otherwise it keeps its current state.
 */
using csproto;
using UnityEngine;

public class UIMineRankPage : UIRankPage
{
    public UIMyMineRankItem m_myMineRankItem;
    public override void Reset()
    {
        base.Reset();
        m_myMineRankItem.gameObject.SetActive(false);
    }

    public void FillMyRankData(CSPlayerMineRankRecord playerMineRank)
    {
        if (playerMineRank != null)
        {
            if (playerMineRank.Rank != 0)
            {                
                m_myMineRankItem.FillItem(playerMineRank);
                m_myMineRankItem.gameObject.SetActive(true);
            }
        }
    }
}
