/*
 * Fills one score ranking row. Shared ranking fields go to the base row, the entry's level is
 * written through a translated label format, and its score appears as plain text.
 */
using csproto;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIScoreRankItem : UIRankItem
{
    public DaldanexLabel m_maxLevel;
    public DaldanexLabel m_totalScore;
    public override void FillData(IList datas, int index)
    {
        // The list must hold CSScoreRankingItem entries; any other type fails the cast.
        var item = (CSScoreRankingItem)datas[index];
        FillData(item.rankingItem);
        SetLevelCount((int)item.level);
        m_totalScore.Text = item.score.ToString();
    }
    void SetLevelCount(int level)
    {
        string levelStr = DICT_COMMON_LABEL.Para[22].DESCRIPTION;
        levelStr = DaldanexLabelLocalization.GetTranslageText(levelStr);
        levelStr = string.Format(levelStr, level);

        m_maxLevel.Text = string.Format(levelStr, level.ToString());
    }
}
