/*
 * Fills one leaderboard row from a CSLevelUseTimeItem: the level title, the top player's name and
 * time, and the player's own rank and time. It then activates the row.
 */
using UnityEngine;
using System.Text;

public class UILevelUsedTimeItem : MonoBehaviour
{
    public UITexture m_topHeadIcon;
    public DaldanexLabel m_level;
    public DaldanexLabel m_topPlayerName;
    public DaldanexLabel m_topPlayerUsedTime;
    public DaldanexLabel m_myRank;
    public DaldanexLabel m_myUsedTime;
    public GameObject m_playerNumberObj;

    string m_topPlayerID;
    int m_playerNumber;

    public void FillData(csproto.CSLevelUseTimeItem usedTimeItem)
    {
        m_level.Text = string.Format("第{0}关", usedTimeItem.LevelID);
        // Stored but not read anywhere in this class.
        m_topPlayerID = usedTimeItem.TopPlayerID;

        // The name arrives as Base64-encoded UTF-8; invalid Base64 throws FormatException.
        var bytes = System.Convert.FromBase64String(usedTimeItem.TopPlayerName);
        m_topPlayerName.Text = Encoding.UTF8.GetString(bytes);

        // F2 always shows two decimal places, so 12.5 appears as "12.50秒".
        m_topPlayerUsedTime.Text = string.Format("{0}秒", usedTimeItem.TopPlayerUsedTime.ToString("F2"));
        m_playerNumber = (int)usedTimeItem.PlayerNumber;
        m_myRank.Text = string.Format("第{0}名", (int)usedTimeItem.MyRank);
        m_myUsedTime.Text = string.Format("{0}秒", usedTimeItem.MyUsedTime.ToString("F2"));

        this.gameObject.SetActive(true);
    }
}
