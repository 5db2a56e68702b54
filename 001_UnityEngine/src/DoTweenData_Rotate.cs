/*
 * Spins the transform about its local Y axis at m_speed degrees per second, and never reports
 * itself finished.
 */
using UnityEngine;

public class DoTweenData_Rotate : DoTweenData_Base
{
	public float m_speed;
	public DoTweenData_Rotate(Transform tf, float speed) : base(tf, null)
	{
		this.m_speed = speed;
	}

	protected override void Update_Inherit(float time)
	{
		Transform tf = this.m_tf;
		// Scaling by Time.deltaTime keeps the turn rate the same at any frame rate.
		tf.localEulerAngles += new Vector3(0f, this.m_speed * Time.deltaTime, 0f);
	}

	protected override bool FinishCondition()
	{
		return false;
	}
}
