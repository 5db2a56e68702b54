/*
 * Holds one row of a rank list, copied from a server rank record plus its 1-based position; the
 * player name arrives as Base64-encoded UTF-8 and is decoded in FillData.
 */
using csproto;
using System;

public class RoleRankItem
{
    public int m_playerID;
    public string m_playerName;
    public int m_rankPoint;
    public int m_rankLevel;
    public int m_rank;
    public int m_headIconID;  //角色的icon显示


    public void FillData(CSGameCharLevelData rankData, int rank)
    {
        m_playerID = (int)rankData.playerID;
        byte[] decode_name = Convert.FromBase64String(rankData.playerName);
        m_playerName = System.Text.Encoding.UTF8.GetString(decode_name);

        m_rankPoint = (int)rankData.rankPoint;
        m_rankLevel = (int)rankData.rankLevel;
        m_rank = (int)rank;
        m_headIconID = (int)rankData.headIcon;
    }



}
