/*
 * Blends a transform's local position from where it stood at construction toward end. The weight
 * is the curve's value at the elapsed time, so 0 gives the start and 1 gives end. The tween
 * finishes once time reaches the curve's last key.
 */
using UnityEngine;

public class DoTweenData_Move : DoTweenData_Base
{
	public AnimationCurve m_curve;

	public Vector3 m_start;

	public Vector3 m_end;

	public DoTweenData_Move(Transform tf, Vector3 end, AnimationCurve curve) : base(tf, null)
	{
		this.m_curve = curve;
		this.m_start = tf.localPosition;
		this.m_end = end;
	}

	protected override void Update_Inherit(float time)
	{
		float time2 = this.m_curve.Evaluate(time);
		this.m_tf.transform.localPosition = this.m_start + (this.m_end - this.m_start) * time2;
	}

	protected override bool FinishCondition()
	{
		return this.m_time >= this.m_curve.keys[this.m_curve.length - 1].time;
	}
}
