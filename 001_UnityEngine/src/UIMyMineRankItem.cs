/*
 * Fills the player's own mine ranking row with the local player name, the record's Rank and its
 * MineCount.
 */
using csproto;

using UnityEngine;

public class UIMyMineRankItem : UIMyRankItem
{

    [SerializeField]
    private UILabel m_mineCount;

    public void FillItem(CSPlayerMineRankRecord playerMineRank)
    {
        FillItem(Singleton<GamePlayer>.Instance.PlayerName, playerMineRank.Rank.ToString());

        m_mineCount.text = playerMineRank.MineCount.ToString();
    }
}
