/*
 * Runs a countdown of fixed intervals, advanced by the deltaTime passed to Update, with start,
 * progress, interval, end and one-shot timed callbacks. A CountDown overload stores the count,
 * interval and delay and installs the callbacks, then Start enables the timer; timings added
 * earlier can replace the interval. Each Update runs due timings, reports progress and consumes
 * whole intervals until the count reaches zero and End runs.
 */
using System.Collections.Generic;
using UnityEngine;

public class SkillTimer
{
	public float m_intervalTime;

	public float m_totalTime;

	/// <summary>
	/// Time within the current interval; negative while a delay is still pending.
	/// </summary>
	public float m_curTime;

	public float m_alreadyTime;

	public float m_alreadyTotalTime;

	public float m_curTimePer;

	public int m_intervalCount;

	/// <summary>
	/// Count as set by CountDown, restored by Reset.
	/// </summary>
	public int m_intervalCountCopy;

	public bool m_immediatelyStartBuff;

	public bool m_isEnabled;

	public TimerCallback OnStart;

	public TimerCallbackWithTimePer OnUpdateWithTimePer;

	public TimerCallback OnInterval;

	public TimerCallback OnEnd;

	public List<TimingCallbackMap> OnTiming = new List<TimingCallbackMap>();

	/// <summary>
	/// Registers itself with the GameBuffManager singleton and starts with no timed callbacks.
	/// </summary>
	public SkillTimer()
	{
		Singleton<GameBuffManager>.Instance.AddTimer(this);
		this.ClearTiming();
	}

	public SkillTimer(SkillTimer timer)
	{
		Singleton<GameBuffManager>.Instance.AddTimer(timer);
		this.ClearTiming();
	}

	private void Start()
	{
		// With timed callbacks, the interval becomes the latest timing and a single interval runs.
		// For example, timings 0.5 and 2 end the timer after 2 seconds, while m_intervalCountCopy
		// keeps the CountDown value.
		if (this.OnTiming != null && this.OnTiming.Count > 0)
		{
			float intervalTime = 0f;
			foreach (TimingCallbackMap current in this.OnTiming)
			{
				if (intervalTime < current.m_timing)
				{
					intervalTime = current.m_timing;
				}
			}
			if (intervalTime <= 0f)
			{
				intervalTime = 0.1f;
			}
			this.m_intervalTime = intervalTime;
			this.m_intervalCount = 1;
		}
		// Preloads a full interval so the first Update fires OnInterval at once.
		if (this.m_immediatelyStartBuff)
		{
			this.m_curTime += this.m_intervalTime;
		}
		this.m_isEnabled = true;
		if (this.OnStart != null)
		{
			this.OnStart();
		}
	}

	public void Update(float deltaTime)
	{
		if (!this.m_isEnabled)
		{
			return;
		}
		this.m_curTime += deltaTime;
		// Computed before m_alreadyTime grows, so the ratio lags by one frame.
		this.m_curTimePer = this.m_alreadyTime / this.m_totalTime;
		this.m_alreadyTotalTime += deltaTime;
		this.m_alreadyTime += deltaTime;
		// m_curTime restarts every interval, but each map fires only once.
		foreach (TimingCallbackMap current in this.OnTiming)
		{
			if (this.m_curTime >= current.m_timing)
			{
				current.DoCallback();
			}
		}
		if (this.OnUpdateWithTimePer != null)
		{
			this.OnUpdateWithTimePer(this.m_curTimePer);
		}
		// One long frame can consume several intervals: interval 1 and m_curTime 2.5 fire
		// OnInterval twice, leaving 0.5.
		while (this.m_curTime >= this.m_intervalTime)
		{
			this.m_curTime -= this.m_intervalTime;
			if (this.OnInterval != null)
			{
				this.OnInterval();
			}
			this.m_intervalCount--;
			// The loop stops at End, so no interval fires after it.
			if (this.m_intervalCount == 0)
			{
				this.End();
				break;
			}
		}
	}

	public void End()
	{
		this.m_isEnabled = false;
		if (this.OnEnd != null)
		{
			this.OnEnd();
		}
	}

	/// <summary>
	/// Replaces all four callbacks; any that are omitted become null.
	/// </summary>
	private void AddCallBack(TimerCallback OnStart = null, TimerCallbackWithTimePer OnUpdate = null, TimerCallback OnInterval = null, TimerCallback OnEnd = null)
	{
		this.OnStart = OnStart;
		this.OnUpdateWithTimePer = OnUpdate;
		this.OnInterval = OnInterval;
		this.OnEnd = OnEnd;
	}

	public void StartTimer(bool immediatelyStartBuff = false)
	{
		this.m_immediatelyStartBuff = immediatelyStartBuff;
		this.Start();
	}

	private void CountDown(int intervalCount, float intervalTime, float delay, bool immediatelyStartBuff, TimerCallback OnStart = null, TimerCallbackWithTimePer OnUpdate = null, TimerCallback OnInterval = null, TimerCallback OnEnd = null)
	{
		this.m_intervalCountCopy = (this.m_intervalCount = intervalCount);
		this.m_totalTime = (float)intervalCount * intervalTime;
		this.m_intervalTime = intervalTime;
		// A nonzero delay is subtracted from the current m_curTime, pushing the first interval
		// back; a negative delay brings it forward.
		if (Mathf.Abs(delay) > 0f)
		{
			this.m_curTime -= delay;
		}
		else
		{
			this.m_curTime = 0f;
		}
		// Callbacks are set before StartTimer so that Start can call OnStart.
		this.AddCallBack(OnStart, OnUpdate, OnInterval, OnEnd);
		this.StartTimer(immediatelyStartBuff);
	}

	public void CountDown(float totalTime, float intervalTime, float delay, bool immediatelyStartBuff, TimerCallback OnStart = null, TimerCallbackWithTimePer OnUpdate = null, TimerCallback OnInterval = null, TimerCallback OnEnd = null)
	{
		// Keeps the interval no shorter than the current Time.deltaTime.
		intervalTime = Mathf.Clamp(intervalTime, Time.deltaTime, 3.40282347E+38f);
		// Whole intervals only; e.g. 5 seconds at 2 gives 2 intervals, dropping the remainder. A
		// total shorter than one interval still runs a single interval.
		int intervalCount = Mathf.Clamp((int)(totalTime / intervalTime), 1, 2147483647);
		this.CountDown(intervalCount, intervalTime, delay, immediatelyStartBuff, OnStart, OnUpdate, OnInterval, OnEnd);
	}

	public void CountDownForever(float intervalTime, float delay, bool immediatelyStartBuff, TimerCallback OnStart = null, TimerCallbackWithTimePer OnUpdate = null, TimerCallback OnInterval = null, TimerCallback OnEnd = null)
	{
		intervalTime = Mathf.Clamp(intervalTime, Time.deltaTime, 3.40282347E+38f);
		// The count reaches zero only after 2147483647 intervals, and the huge m_totalTime keeps
		// m_curTimePer near zero.
		this.CountDown(2147483647, intervalTime, delay, immediatelyStartBuff, OnStart, OnUpdate, OnInterval, OnEnd);
	}

	private void ClearTiming()
	{
		this.OnTiming.Clear();
	}

	/// <summary>
	/// Appends maps; Start reads them only when the timer starts.
	/// </summary>
	public void AddTiming(params TimingCallbackMap[] maps)
	{
		TimingCallbackMap[] timingMaps = maps;
		for (int i = 0; i < timingMaps.Length; i++)
		{
			TimingCallbackMap map = timingMaps[i];
			this.OnTiming.Add(map);
		}
	}

	/// <summary>
	/// m_curTime, m_alreadyTotalTime and each map's m_isExecute keep their values, so timings that
	/// already fired do not fire again.
	/// </summary>
	public void Reset()
	{
		this.m_isEnabled = true;
		this.m_alreadyTime = 0f;
		this.m_intervalCount = this.m_intervalCountCopy;
	}
}
