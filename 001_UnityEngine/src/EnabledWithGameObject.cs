/*
 * Mirrors this component's enabled state onto the listed objects. They are all activated on enable
 * and deactivated on disable, and deactivating this object triggers the disable as well.
 */
using System.Collections.Generic;
using UnityEngine;

public class EnabledWithGameObject : MonoBehaviour
{
	public List<GameObject> m_otherGameObjects = new List<GameObject>();

	private void OnEnable()
	{
		foreach (GameObject current in this.m_otherGameObjects)
		{
			TT2Helper.SetGameObjectActive(current, true);
		}
	}

	private void OnDisable()
	{
		foreach (GameObject current in this.m_otherGameObjects)
		{
			TT2Helper.SetGameObjectActive(current, false);
		}
	}
}
