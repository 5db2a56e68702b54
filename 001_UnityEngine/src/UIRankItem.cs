/*
 * Base for one row in a scrolling ranking grid. Subclasses cast the list entry and pass its shared
 * ranking item to FillData. FillData writes the rank and decoded player name, shows a crown for
 * the top three ranks, and sets the head icon. It also tints all child labels for the top three
 * ranks or for the local player.
 */
using csproto;
using System;
using System.Collections;
using System.Text;
using UnityEngine;

public class UIRankItem : ScrollGridItem
{
    public DaldanexLabel m_rankNum;

    public DaldanexLabel m_playerID;

    public UITexture m_headIcon;

    public RankItemColor m_firstColor;
    public RankItemColor m_secondColor;
    public RankItemColor m_thirdColor;
    public RankItemColor m_playerColor;

    public UISprite m_firstCrown;
    public UISprite m_secondCrown;
    public UISprite m_thirdCrown;

    public void FillData(CSGameRankingItem rankItem)
    {
        m_rankNum.Text = rankItem.ranking.ToString();
        // PlayerName arrives as Base64-encoded UTF-8 bytes; a value that is not valid Base64 makes
        // Convert.FromBase64String throw.
        byte[] bytes = Convert.FromBase64String(rankItem.PlayerName);
        string decodedName =  Encoding.UTF8.GetString(bytes);
        m_playerID.Text = decodedName;

        int rank = (int)rankItem.ranking;
        // Each crown is toggled separately, so every fill shows at most one crown and hides the
        // other two.
        m_firstCrown.gameObject.SetActive(rank==1);
        m_secondCrown.gameObject.SetActive(rank == 2);
        m_thirdCrown.gameObject.SetActive(rank == 3);
        SetIcon((int)rankItem.headIcon);

        switch (rank)
        {
            case 1:
                SetFontColor(m_firstColor);
                break;
            case 2:
                SetFontColor(m_secondColor);
                break;
            case 3:
                SetFontColor(m_thirdColor);
                break;
            // Ranks beyond three get a color only when the row's PlayerID matches the local
            // player's; other rows get no color call here.
            default:

                if (string.Equals(rankItem.PlayerID, Singleton<GamePlayer>.Instance.PlayerID))
                {
                   SetFontColor(m_playerColor);
                }
                break;
        }
    }

    /// <summary>
    /// Left empty here; each ranking row subclass overrides it to cast its own entry type.
    /// </summary>
    public override void FillData(IList datas, int index)
    {

    }

    /// <summary>
    /// Applies one color set to every UILabel under this row. The gradient is switched on only when
    /// the set asks for it, and the effect color only touches labels that already have an effect
    /// style.
    /// </summary>
    void SetFontColor(RankItemColor rankItemColor)
    {
        UILabel[] labels = base.gameObject.GetComponentsInChildren<UILabel>();
        if (labels != null)
        {
           foreach (var label in labels)
           {
                if (rankItemColor.m_applyGradient)
                {
                    label.applyGradient = true;
                    label.gradientBottom = rankItemColor.m_gradientButtom;
                    label.gradientTop = rankItemColor.m_gradientTop;
                }

                if (label.effectStyle!=UILabel.Effect.None)
                {
                    label.effectColor = rankItemColor.m_effect;
                }
                label.color = rankItemColor.m_fontColor;
            }
        }
    }

    void SetIcon(int iconID)
    {
        HEAD_ICONS_DATA data = null;
        // An icon ID missing from DICT_HEAD_ICONS leaves the current texture; a found one is
        // cloned with Instantiate before it is assigned.
        if (DICT_HEAD_ICONS.Para.TryGetValue(iconID,out data))
        {
            Texture2D texture = ResLoader.Load<Texture2D>(data.ICON);
            m_headIcon.mainTexture = GameObject.Instantiate(texture);
        }
    }


}
