/*
 * Grid cell for one game server. It shows the server's address and name, and on click asks
 * GameLogin to select that server in the zone ID supplied through FillUserData.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ServerItem : ScrollGridItem
{
    public DaldanexLabelDescription m_item;
    private int m_zoneId;

    public override void FillData(IList datas, int index)
    {
        m_item.DescText = ((GameServer)datas[index]).Address;
        m_item.ValueText = ((GameServer)datas[index]).Name;
        // Assigning onClick rather than adding to it keeps a single handler when a cell is
        // refilled; the lambda captures the list and index.
        UIEventListener.Get(gameObject).onClick = (GameObject x) =>
        {
            OnClicked_GameServerSelected(x, (GameServer)datas[index]);
        };
    }

    public override void FillUserData(List<System.Object> userData)
    {
        // The first user data entry must be a boxed int, otherwise this cast throws.
        m_zoneId = (int) userData[0];
    }

    private void OnClicked_GameServerSelected(GameObject obj, GameServer server)
    {
        Singleton<GameLogin>.Instance.Server(m_zoneId, server.Id);
    }
}
