/*
 * Fills the ScrollRect's content with copies of m_prefab, one per data entry, then scrolls back to
 * the start. m_sr is fetched in OnEnable, so CreateChildren returns null until the component has
 * been enabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(ScrollRect))]
public class TT2ScrollRect : MonoBehaviour
{
	[HideInInspector]
	public ScrollRect m_sr;

	public UIPrefab m_prefab;

	private void OnEnable()
	{
		this.m_sr = base.GetComponent<ScrollRect>();
	}

	public void ResetPosition()
	{
		TT2Helper.ResetPosition(this.m_sr);
	}

	public List<T> CreateChildren<T>(IList datas) where T : UIPrefab
	{
		if (this.m_sr != null)
		{
			List<T> list = TT2Helper.CreateChildren<T>(this.m_sr.content, this.m_prefab, datas);
			TT2Helper.ResetPosition(this.m_sr);
			// Null entries from TT2Helper are dropped, so the list can be shorter than datas.
			list.RemoveAll((T x) => x == null);
			return list;
		}
		return null;
	}
}
