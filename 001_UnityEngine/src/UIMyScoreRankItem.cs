/*
 * Fills the player's own score ranking row. Name and rank go through the base row, the record's
 * level through a translated label format, and its score as plain text.
 */
using UnityEngine;
using csproto;
 
public class UIMyScoreRankItem : UIMyRankItem
{
    public UILabel m_maxLevel;
    public UILabel m_totalScore;

    public void FillItem(CSPlayerScoreRankRecord bestRecord)
    {
        FillItem(Singleton<GamePlayer>.Instance.PlayerName, bestRecord.rank.ToString());
        SetLevelCount((int)bestRecord.level);
        m_totalScore.text = bestRecord.score.ToString();
    }

    void SetLevelCount(int level)
    {
        string levelStr = DICT_COMMON_LABEL.Para[22].DESCRIPTION;
        levelStr = DaldanexLabelLocalization.GetTranslageText(levelStr);
        levelStr = string.Format(levelStr, level);

        m_maxLevel.text = string.Format(levelStr, level.ToString());
    }
}
