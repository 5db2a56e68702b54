/*
 * Pairs a time offset with a callback that runs at most once, guarded by m_isExecute, when
 * SkillTimer's m_curTime reaches m_timing.
 */
using System;

public class TimingCallbackMap
{
	public float m_timing;

	public TimerCallback m_cb;

	public bool m_isExecute;

	public TimingCallbackMap(float timing, TimerCallback cb)
	{
		this.m_timing = timing;
		this.m_cb = (TimerCallback)Delegate.Combine(this.m_cb, cb);
	}

	public void DoCallback()
	{
		if (!this.m_isExecute)
		{
			this.m_isExecute = true;
			if (this.m_cb != null)
			{
				this.m_cb();
			}
		}
	}
}
