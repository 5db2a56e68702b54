/*
 * Fills the rank info panel from the saved rank and the enter response: the rank name and icon
 * from DICT_EXP, the total income, the season points, and one pool item for each DICT_EXP entry.
 */
using UnityEngine;
using csproto;

//玩家自定义关卡排行-排行信息 
public class UILevelCustomRankInfo : MonoBehaviour
{
    public DaldanexLabel m_levelName;
    public DaldanexLabel m_totalIncome;
    public UITexture m_rankIcon;
    public DaldanexLabel m_rankPoint;
    public UIGrid m_levelPoolGrid;
    public UIRankLevelPoolItem m_levelPoolPrefab;

    public void Init(CSResEnterCustomLevelRankSys info)
    {
        ObjRank rank = Singleton<GameSaver>.Instance.Recoder.Rank;

        var id = rank.RankLevel;
        EXP_DATA rankExp;
        // If the player's RankLevel has no DICT_EXP row, the name and icon keep their previous
        // values.
        if (DICT_EXP.Para.TryGetValue(id, out rankExp))
        {
            m_levelName.Text = rankExp.NAME;
            m_rankIcon.mainTexture = ResLoader.Load<Texture>(rankExp.ICON);
        }

        m_totalIncome.Text = info.totalIncome.ToString();

        m_rankPoint.Text = rank.SeasonRankPoint.ToString();

        CreateCustomLevelPoolState();
    }

    void CreateCustomLevelPoolState()
    {
        //清空当前grid中的东西
        NGUITools.DestroyChildren(this.m_levelPoolGrid.transform);

        // Each pool item gets the EXP of the entry before it, so EXP values of 100, 300 and 600
        // give items showing 0, 100 and 300; the order follows the enumeration of
        // DICT_EXP.Para.Values.
        int curOpenExp = 0;//遍历到增幅的起始exp
        foreach (var exp in DICT_EXP.Para.Values)
        {
            UIRankLevelPoolItem rankLevelPoolItem = (UIRankLevelPoolItem)Instantiate(m_levelPoolPrefab);
            rankLevelPoolItem.FillData(exp, curOpenExp);
            rankLevelPoolItem.transform.parent = m_levelPoolGrid.transform;
            rankLevelPoolItem.transform.localScale = Vector3.one;
            rankLevelPoolItem.gameObject.SetActive(true);

            curOpenExp = (int)exp.EXP;
        }

        m_levelPoolGrid.Reposition();
    }
}
