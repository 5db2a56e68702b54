/*
 * Keeps a highlight circle over a 3D world point by projecting it each LateUpdate, plus hint text
 * set in SetData and a click flag raised by the pointer-click hook.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UITeacherMask_PointTo3D_Info : UITeacherMask_Base {

    public RectTransform m_circleRect;
    public Text m_infoTx;

    private Vector3 m_targetPos3D;

    [HideInInspector]
    public bool m_isClick;

    private void LateUpdate() {
        UpdatePosition();
    }

    public void SetData(Vector3 pos3D, string txt) {

        m_targetPos3D = pos3D;
        TT2Helper.SetText(m_infoTx, txt);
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

    protected override void OnPointerClick_Inherit(PointerEventData eventData) {
        // Nothing here resets m_isClick; it stays true once clicked.
        m_isClick = true;
    }
}
