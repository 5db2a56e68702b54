/*
 * Keeps a teaching highlight circle over a 3D world point by projecting it into UI coordinates in
 * SetData and every LateUpdate, writing only when the position changed.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class UITeacherMask_PointTo3D : UITeacherMask_Base {

    public RectTransform m_circleRect;

    private Vector3 m_targetPos3D;

    private void LateUpdate() {
        UpdatePosition();
    }

    public void SetData(Vector3 pos3D) {

        m_targetPos3D = pos3D;

        UpdatePosition();
    }

    private void UpdatePosition() {

        if (m_circleRect != null) {

            var uiPos = TT2Helper.Transform3DToUIPosition(gameObject, m_targetPos3D);
            if (m_circleRect.anchoredPosition != uiPos) {
                m_circleRect.anchoredPosition = uiPos;
            }
        }
    }
}
