/*
 * One server row. FillData shows the server's address and name and binds the click, and
 * FillUserData takes the zone ID from the first user datum. A click sends the stored zone and
 * server IDs to GameLogin.Server, so both fill calls must have run first.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
public class UIServerListItem : ScrollGridItem
{
	#region Components
	public DaldanexButton m_button;

	public DaldanexLabel m_descText;

	public DaldanexLabel m_valueText;

	#endregion
	int m_zoneId;
	GameServer m_server;

	public override void FillData (IList datas, int index)
	{
		m_server = (GameServer)datas[index];
		m_descText.Text = m_server.Address;
		m_valueText.Text = m_server.Name;
		EventDelegate.Add(m_button.m_button.onClick, OnClicked_GameServerSelected);

	}

	/// <summary>
	/// The first user datum is the boxed zone ID of the listed servers.
	/// </summary>
	public override void FillUserData (List<object> userData)
	{
		// The cast expects a boxed int at index 0, as UIServerListContent passes; any other type
		// throws InvalidCastException.
		SetZoneID ((int)userData[0]);
	}

	public void SetZoneID (int zoneID)
	{
		m_zoneId = zoneID;
	}

	void OnClicked_GameServerSelected ()
	{
		Singleton<GameLogin>.Instance.Server (m_zoneId, m_server.Id);

	}


}
