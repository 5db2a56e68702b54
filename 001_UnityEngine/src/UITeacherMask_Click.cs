/*
 * Points a teaching click hint at a target rect: SetData stores the target, fits the button rect
 * onto it and loops the animation, and each LateUpdate refits it.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class UITeacherMask_Click : UITeacherMask_Base {

    public RectTransform m_btnRect;
    public RectTransform m_finger;
    public Animation m_anim;

    [HideInInspector]
    public RectTransform m_target;

    private void LateUpdate() {
        UpdatePosition();
    }

    public void SetData(RectTransform targetRect) {

        m_target = targetRect;
        UpdatePosition();
        TT2Helper.PlayAnim(m_anim, null, true);
    }

    private void UpdatePosition() {

        TT2Helper.SetTargetRect(m_btnRect, m_target);
    }

    public void Clear() {

        m_target = null;
        // Clear parks the button rect 10000 units away instead of hiding it.
        m_btnRect.position = Vector3.one * 10000;
        m_finger.localScale = Vector3.one;
        TT2Helper.SetGameObjectActive(m_anim.gameObject, true);
    }
}
