/*
 * Fills the player's own level-battle row with the local player name, the record's rank, and its
 * level written through a translated label format. The caller must pass a non-null record.
 */
using UnityEngine;
using csproto;

 
public class UIMyLevelBattleRecord : UIMyRankItem
{
    public UILabel m_maxLevel;

    public void FillItem(CSPlayerLevelBattleRankRecord bestRecord)
    {
        FillItem(Singleton<GamePlayer>.Instance.PlayerName, bestRecord.rank.ToString());
        SetLevelCount(bestRecord.level);
    }

    void SetLevelCount(uint level)
    {
        string levelStr = DICT_COMMON_LABEL.Para[22].DESCRIPTION;
        levelStr = DaldanexLabelLocalization.GetTranslageText(levelStr);
        levelStr = string.Format(levelStr, level);

        m_maxLevel.text = string.Format(levelStr, level.ToString());
    }
}
