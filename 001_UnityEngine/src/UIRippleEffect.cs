/*
 * Show restarts every UITweener on this object and its children; Hide disables them all.
 */
using UnityEngine;

public class UIRippleEffect : MonoBehaviour
{
    UITweener[] m_tweens;

    void Awake()
    {
        m_tweens = GetComponentsInChildren<UITweener>();
    }

    public void Show()
    {
        if (m_tweens != null)
        {
            foreach (UITweener tween in m_tweens)
            {
                tween.ResetToBeginning();
                tween.PlayForward();
            }
        }
    }

    public void Hide()
    {
        if (m_tweens != null)
        {
            foreach (UITweener tween in m_tweens)
            {
				// Disabled without a reset, so each tween freezes where it is and the object stays
				// visible.
				tween.enabled = false;
            }
        }
    }
}
