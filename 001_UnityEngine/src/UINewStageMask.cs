/*
 * Wraps a DaldanexAnimation that covers the screen during a stage change. Show plays it forward
 * and can set the callback for when it finishes. Hide plays it in Behind mode, and when that
 * finishes it runs the caller's callback and destroys the mask's GameObject.
 */
using UnityEngine;
using System;

public class UINewStageMask : MonoBehaviour {

    public DaldanexAnimation m_animation;

	void Awake () {
        m_animation.Show();
	}
	
    public void Show(Action onShowed)
    {
        if (m_animation)
        {
            if (onShowed != null)
            {
                // When onShowed is null, any earlier forward-finished callback is left in place.
                m_animation.OnForwardFinished = onShowed;
            }
            m_animation.Play(DaldanexAnimation.PlayMode.Forward);
        }
    }

    public void Hide(Action onHided)
    {
        if (m_animation)
        {
            m_animation.OnBackwardFinished = () => {
                if (onHided != null)
                {
                    onHided();
                }
                // Destroying the object runs after the callback, so the caller's code always runs
                // before the mask disappears.
                Destroy(gameObject);
            };
            m_animation.Play(DaldanexAnimation.PlayMode.Behind);
        }
    }
}
