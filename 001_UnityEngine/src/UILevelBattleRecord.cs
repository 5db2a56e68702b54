/*
 * Fills one row of the level-battle ranking list from the entry at the given index. The shared
 * ranking fields go to the base row, and the total level is written through a translated label
 * format.
 */
using csproto;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UILevelBattleRecord : UIRankItem
{
    public DaldanexLabel m_maxLevel;

    public override void FillData(IList datas, int index)
    {
        var item = (CSLevelBattleRankingItem)datas[index];
        FillData(item.rankingItem);
        SetLevelCount((int)item.totalLevel);
    }

    void SetLevelCount(int level)
    {
        string levelStr = DICT_COMMON_LABEL.Para[22].DESCRIPTION;
        levelStr = DaldanexLabelLocalization.GetTranslageText(levelStr);
        levelStr = string.Format(levelStr, level);

        m_maxLevel.Text = string.Format(levelStr, level.ToString());
    }
}
