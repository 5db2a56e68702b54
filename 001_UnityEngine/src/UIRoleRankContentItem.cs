/*
 * Fills one ranking row from a RoleRankItem. Name and points are shown as text, the rank level
 * name and icon come from DICT_EXP, the top ranks get a badge, and the head icon comes from
 * DICT_PETS.
 */
using UnityEngine;
using System.Collections;
using TelmeDex;

public class UIRoleRankContentItem : ScrollGridItem
{

    public DaldanexLabel m_playerName;
    public DaldanexLabel m_rankPoint;
    public DaldanexLabel m_rankLevelName;
    public UITexture m_rankLevelIcon;
    public UITexture m_headIcon;

    public GameObject[] m_rankIcon;
    public DaldanexLabel m_rankNum;

    private RoleRankItem m_data;
    public override void FillData(IList datas, int index)
    {
        m_data = (RoleRankItem)datas[index];

        m_playerName.Text = m_data.m_playerName;
        m_rankPoint.Text = m_data.m_rankPoint.ToString();

        EXP_DATA rankData;
        // Unknown levels leave the level icon and name as they were.
        if (DICT_EXP.Para.TryGetValue(m_data.m_rankLevel,out rankData))
        {
            m_rankLevelIcon.mainTexture = ResLoader.Load<Texture>(rankData.ICON);
            m_rankLevelName.Text = rankData.NAME;
        }

        if (m_rankIcon != null)
        {
            for (int i = 0; i < m_rankIcon.Length; i++)
            {
                // Badge i is active only for rank i+1, so rank 2 shows m_rankIcon[1]; ranks past
                // the array show no badge.
                m_rankIcon[i].gameObject.SetActive(i == m_data.m_rank - 1);

                // Ranks 1 to 3 leave the number label untouched here.
                if (m_data.m_rank > 3)
                {
                    m_rankNum.Text = m_data.m_rank.ToString();
                    m_rankNum.gameObject.SetActive(true);
                }
            }
        }


        PETS_DATA petData;
        if (DICT_PETS.Para.TryGetValue(m_data.m_headIconID, out petData)) {
            m_headIcon.mainTexture = ResLoader.Load<Texture>(petData.ICON);
        }
    }
}
