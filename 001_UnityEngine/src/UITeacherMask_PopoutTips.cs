/*
 * Places a teaching tip box above or below a target UI element. SetData only sets the text;
 * SetTipsPosition converts the target into this transform's local space, classifies it against the
 * screen's middle third and puts the box on the opposite vertical side, spaced by
 * m_offset_vertical.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class UITeacherMask_PopoutTips : UITeacherMask_Base {

    public RectTransform m_infoTrans;
    public RectTransform m_targetUI;
    public Text m_infoTx;

    public float m_offset_vertical = 100;
    public float m_offset_horizon = 50;

    [HideInInspector]
    public bool m_isClick;

    public void SetData(string txt) {

        TT2Helper.SetText(m_infoTx, txt);
    }

    public void SetTipsPosition(RectTransform targetUI) {

        m_targetUI = targetUI;
        // InverseTransformPoint gives the target's world position in this transform's local space.
        Vector3 targetPos = transform.InverseTransformPoint(targetUI.position);

        var pos2 = targetPos;
        var verPos = GetTargetUIVerticalPosition(targetUI.position);
        // The box's x comes from this transform's own localPosition.x, not from the target.
        pos2.x = transform.localPosition.x;

        switch (verPos) {
            case UIPosition.Top:
            case UIPosition.Middle:
                // Top and Middle targets get the box below: target y 300, offset 100, target
                // height 80 and box height 200 give 300 − 100 − 40 − 100 = 60.
                pos2.y = targetPos.y - m_offset_vertical - targetUI.sizeDelta.y / 2f - m_infoTrans.rect.size.y / 2;
                break;
            case UIPosition.Bottom:
                // Bottom targets get the box above, by the same distances mirrored.
                pos2.y = targetPos.y + m_offset_vertical + targetUI.sizeDelta.y / 2f + m_infoTrans.rect.size.y / 2;
                break;
        }

        m_infoTrans.localPosition = pos2;
    }


    private UIPosition GetTargetUIVerticalPosition(Vector3 targetPosition) {
        // Screen.height / 3 is integer division: 1920 pixels gives 640, so targets more than 320
        // pixels above or below this transform's world y count as Top or Bottom.
        var space = Screen.height / 3;
        if (targetPosition.y > transform.position.y + (space / 2)) {
            return UIPosition.Top;
        } else if (targetPosition.y < transform.position.y - (space / 2)) {
            return UIPosition.Bottom;
        } else {
            return UIPosition.Middle;
        }
    }

    private UIPosition GetTargetUIHorizPosition(Vector3 targetPos) {

        var space = Screen.width / 3;
        if (targetPos.x > transform.position.x + (space / 2)) {
            return UIPosition.Right;
        } else if (targetPos.x < transform.position.x - (space / 2)) {
            return UIPosition.Left;
        } else {
            return UIPosition.Middle;
        }
    }

    private void SetHorizonPostion(RectTransform uiTraget, UIPosition position) {

        if (position == UIPosition.Left) {

            var leftPosition = uiTraget.position;
            leftPosition.x = leftPosition.x + (uiTraget.sizeDelta.x / 2f);

            var pos = GetTargetUIHorizPosition(leftPosition);
            if (pos == UIPosition.Left) {

                var infoTrasPos = m_infoTrans.transform.localPosition;
                infoTrasPos.x = leftPosition.x + m_offset_horizon + m_infoTrans.sizeDelta.x / 2;
                m_infoTrans.transform.localPosition = infoTrasPos;
            }
        } else if (position == UIPosition.Right) {

            var rightPosition = uiTraget.position;
            rightPosition.x = rightPosition.x - (uiTraget.sizeDelta.x / 2f);

            var pos = GetTargetUIHorizPosition(rightPosition);
            if (pos == UIPosition.Right) {

                var infoTrasPos = m_infoTrans.transform.localPosition;
                infoTrasPos.x = rightPosition.x - m_offset_horizon - m_infoTrans.sizeDelta.x / 2;
                m_infoTrans.transform.localPosition = infoTrasPos;
            }
        }
    }

    protected override void OnPointerClick_Inherit(PointerEventData eventData) {
        m_isClick = true;
    }
}
