/*
 * Thin wrapper that spawns copies of m_prefab under this transform, one per data entry, through
 * TT2Helper. Only the non-generic CreateChildren clears existing children first; the generic and
 * single-child versions add to what is there.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TT2Grid : MonoBehaviour
{
	public UIPrefab m_prefab;

	public List<T> CreateChildren<T>(IList datas) where T : UIPrefab
	{
		return TT2Helper.CreateChildren<T>(base.transform, this.m_prefab, datas);
	}

	public void CreateChildren(IList datas)
	{
		TT2Helper.DestroyChildren(base.transform);
		TT2Helper.CreateChildren<UIPrefab>(base.transform, this.m_prefab, datas);
	}

	public UIPrefab CreateChild(IList datas, int index)
	{
		return TT2Helper.CreateChild(base.transform, this.m_prefab, datas, index);
	}

	public void ClearChildren()
	{
		TT2Helper.DestroyChildren(base.transform);
	}

	public T[] GetChildren<T>() where T : UIPrefab
	{
		return base.transform.GetComponentsInChildren<T>();
	}
}
