/*
 * Base for frame-driven tweens. Update adds the frame's delta to m_time, passes the elapsed time
 * to Update_Inherit, then asks FinishCondition whether to stop. The callback runs on the frame a
 * tween first finishes. A destroyed transform or a call to Stop ends the tween without the
 * callback.
 */
using System;
using UnityEngine;

public abstract class DoTweenData_Base
{
	public Transform m_tf;

	public float m_time;

	public bool m_isFinish;

	public Action m_finishCb;

	public DoTweenData_Base(Transform tf, Action finishCb = null)
	{
		this.m_time = 0f;
		this.m_isFinish = false;
		this.m_tf = tf;
		this.m_finishCb = finishCb;
	}

	public void Update()
	{
		if (this.m_tf == null)
		{
			this.m_isFinish = true;
		}
		if (this.m_isFinish)
		{
			return;
		}
		this.m_time += Time.deltaTime;
		this.Update_Inherit(this.m_time);
		this.m_isFinish = this.FinishCondition();
		if (this.m_isFinish && this.m_finishCb != null)
		{
			this.m_finishCb();
		}
	}

	protected virtual void Update_Inherit(float time)
	{
	}

	/// <summary>
	/// With this default, a subclass that does not override it finishes after its first Update.
	/// </summary>
	protected virtual bool FinishCondition()
	{
		return true;
	}

	public void Stop()
	{
		this.m_isFinish = true;
	}
}
