/*
 * Single-use flying effect. It tweens from its own position toward a world point, then shows the
 * arrival particles, runs the callback and destroys itself one second later.
 */
using UnityEngine;
using System.Collections;
using System;

public class UIFlyingHp : MonoBehaviour
{
	public ParticleSystem m_arrive_ps;
	public TweenPosition m_tween;

	Action m_doAfterFinished;

	public void PlayFlyingHp(Vector3 to, Action doAfterFinished)
	{
		// The target is re-expressed relative to this transform, matching the tween's from value
		// of zero.
		to = transform.InverseTransformPoint(to);
		m_doAfterFinished = doAfterFinished;
        m_tween.SetOnFinished(OnFinished);
		m_tween.from = Vector3.zero;
		m_tween.to = to;
		m_tween.ResetToBeginning();
		m_tween.PlayForward();
        gameObject.SetActive(true);
	}

    void OnFinished()
    {
		m_arrive_ps.gameObject.SetActive(true);

        if (m_doAfterFinished != null)
        {
            m_doAfterFinished();
        }

		// The coroutine is started by name; Destroy waits one second after the callback.
		StartCoroutine("WaitForDestroy");
    }

    IEnumerator WaitForDestroy()
    {
        yield return new WaitForSeconds(1f);
        Destroy(gameObject);
    }
}
