/*
 * Forwards a state and a playback speed to the Animator as its "state" integer and "anim_speed"
 * float parameters, and does nothing while no Animator is set.
 */
using UnityEngine;

public class AnimatorController : MonoBehaviour 
{
 	public EAnimatorState	m_state;
	public Animator			m_animator;

	public void SetState(EAnimatorState state)
	{
		if (this.m_animator != null)
		{
			this.m_animator.SetInteger("state", (int)state);
		}
	}

	public void SetSpeed(float speed)
	{
		if (m_animator != null)
		{
			m_animator.SetFloat("anim_speed",speed);
		}
	}
}
