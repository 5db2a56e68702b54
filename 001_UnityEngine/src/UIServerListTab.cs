/*
 * A zone tab whose label shows the ToString text of its entry, which for UIServerList is the zone
 * name.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
public class UIServerListTab : DaldanexTabItem
{
	#region Components
	
	public DaldanexLabel m_zoneName;

	#endregion

	public override void FillData (IList data, int index)
	{
		m_zoneName.Text = data[index].ToString ();
	}
	
}
