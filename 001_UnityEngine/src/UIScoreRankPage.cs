/*
 * Shows the player's own score ranking row on a ranking page. The row is hidden on reset and
 * revealed only for a non-null record with a nonzero rank; otherwise it keeps its current state.
 */
using csproto;
using UnityEngine;

public class UIScoreRankPage : UIRankPage
{
    public UIMyScoreRankItem m_myScoreRankItem;

    public override void Reset()
    {
        base.Reset();
        m_myScoreRankItem.gameObject.SetActive(false);
    }

    public void FillMyRankData(CSPlayerScoreRankRecord bestRecord)
    {
        if (bestRecord!=null)
        {
            if (bestRecord.rank != 0)
            {
                m_myScoreRankItem.FillItem(bestRecord);
                m_myScoreRankItem.gameObject.SetActive(true);
            }
        }
    }

    
}
