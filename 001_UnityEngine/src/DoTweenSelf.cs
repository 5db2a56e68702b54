/*
 * Advances every registered tween once per frame, then drops the ones marked finished. A stopped
 * tween, or one whose transform is gone, leaves the list the frame it is seen as finished. The Do
 * methods create and register a tween and return it so the caller can Stop it.
 */
using System.Collections.Generic;
using UnityEngine;

public class DoTweenSelf : UnitySingleton_1<DoTweenSelf>
{
	private List<DoTweenData_Base> m_datas = new List<DoTweenData_Base>();

	private void Update()
	{
		foreach (DoTweenData_Base current in this.m_datas)
		{
			current.Update();
		}
		this.m_datas.RemoveAll((DoTweenData_Base x) => x.m_isFinish);
	}

	public DoTweenData_Base DoLocalMove(Transform tf, Vector3 end, AnimationCurve curve)
	{
		DoTweenData_Base doTweenData_Base = new DoTweenData_Move(tf, end, curve);
		this.m_datas.Add(doTweenData_Base);
		return doTweenData_Base;
	}

	public DoTweenData_Base DoLocalRotate(Transform tf, float angle)
	{
		DoTweenData_Base doTweenData_Base = new DoTweenData_Rotate(tf, angle);
		this.m_datas.Add(doTweenData_Base);
		return doTweenData_Base;
	}
}
