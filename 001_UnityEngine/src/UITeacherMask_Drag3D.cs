/*
 * Teaching drag hint between two 3D world points: SetData projects both into UI coordinates once
 * and puts the circle on the end point, and each LateUpdate only advances the finger, which eases
 * toward the end, hides off screen, waits m_fingerMoveInterval seconds and restarts at the start
 * point.
 */
using UnityEngine;

public class UITeacherMask_Drag3D : UITeacherMask_Base {

    private Vector3 m_fromPos;
    private Vector3 m_toPos;

    public RectTransform m_circleRect;
    public GameObject m_finger;
    public Animation m_animation;

    public float m_fingerMoveSpeed;
    public float m_fingerMoveInterval;
    private float m_intervalTime;

    private enum EFingerState {
        Moving,
        Wait,
    }
    private EFingerState m_state;

    private void LateUpdate() {
        UpdateFinger();
    }

    /// <summary>
    /// The points are not projected again later, so the circle and finger path keep this projection
    /// until SetData is called again.
    /// </summary>
    public void SetData(Vector3 from, Vector3 to) {

        m_fromPos = TT2Helper.Transform3DToUIPosition(gameObject, from);
        m_toPos = TT2Helper.Transform3DToUIPosition(gameObject, to);
        UpdatePosition();
    }

    private void UpdatePosition() {

        if (m_circleRect != null) {

            // Compares x and y only; the cast drops z.
            if (m_circleRect.anchoredPosition != (Vector2)m_toPos) {
                m_circleRect.anchoredPosition = m_toPos;
            }
        }
    }

    private void UpdateFinger() {

        if (m_finger) {
            switch (m_state) {
                case EFingerState.Wait: {

                        m_intervalTime += Time.deltaTime;
                        if (m_intervalTime >= m_fingerMoveInterval) {

                            m_intervalTime = 0;
                            m_state = EFingerState.Moving;
                            ((RectTransform)m_finger.transform).anchoredPosition3D = m_fromPos;
                        }
                    }
                    break;
                case EFingerState.Moving: {

                        var fingerRect = (RectTransform)m_finger.transform;
                        var curPos = fingerRect.anchoredPosition3D;
                        // Covers 8% of the remaining gap per frame and stops within 1 unit of the
                        // end, measured in anchored UI units.
                        var nextPos = Vector3.Lerp(curPos, m_toPos, 0.08f);
                        fingerRect.anchoredPosition3D = nextPos;
                        if (Vector3.Distance(fingerRect.anchoredPosition3D, m_toPos) <= 1) {

                            m_state = EFingerState.Wait;
                            m_intervalTime = 0;
                            fingerRect.anchoredPosition3D = Vector3.one * 100000;
                        }
                    }
                    break;

            }
        }
    }
}
