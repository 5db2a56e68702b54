/*
 * Base for the player's own ranking row: it writes the rank and name text and loads the local
 * player's main head icon.
 */
using UnityEngine;
using csproto;

public class UIMyRankItem : MonoBehaviour
{ 
    public UITexture m_icon;
    public UILabel m_rankNum;
    public UILabel m_playerID;

    public void FillItem(string playerName, string rankNum)
    {
        m_rankNum.text = rankNum;
        m_playerID.text = playerName;

        // The icon comes from the local player, not from the record. An unknown icon ID or a
        // failed load leaves the old texture in place.
        int iconID = Singleton<GamePlayer>.Instance.PlayerObj.MainHeadIcon;
        HEAD_ICONS_DATA data = null;
        if (DICT_HEAD_ICONS.Para.TryGetValue(iconID, out data))
        {
            Texture2D texture = ResLoader.Load<Texture2D>(data.ICON);
            if (texture != null)
            {
                m_icon.mainTexture = GameObject.Instantiate(texture);
            }
        }
    }
}
