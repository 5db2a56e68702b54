/*
 * Draws a teaching drag hint from a source UI rect to a target given as another rect or a 3D world
 * point. Every LateUpdate refits the source circle, re-projects a 3D target into UI space,
 * advances the finger and, while flag is true, resizes the mask pieces around both circles. The
 * finger loops: it eases toward the target, hides off screen, waits m_fingerMoveInterval seconds,
 * then restarts at the source circle.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class UITeacherMask_Darg : UITeacherMask_Base {

    public RectTransform m_circleFrom;
    public RectTransform m_circleTarget;

    public RectTransform m_fromMask;
    public RectTransform m_targetMask;

    public RectTransform m_top_mask;
    public RectTransform m_left_mask;
    public RectTransform m_right_mask;
    public RectTransform m_bottom_mask;
    public RectTransform m_center_mask;

    private RectTransform m_targetFrom;
    /// <summary>
    /// Used only while m_is3D is true; projected into UI coordinates again each frame so the circle
    /// follows the point's current projection.
    /// </summary>
    private Vector3 m_targetPos3D;

    private enum EFingerState {
        Moving,
        Wait,
    }
    /// <summary>
    /// Defaults to Moving, the enum's first value, so the finger starts travelling as soon as data
    /// is set.
    /// </summary>
    private EFingerState m_state;

    public GameObject m_finger;
    public Animation m_animation;

    public float m_fingerMoveSpeed;
    public float m_fingerMoveInterval;
    private float m_intervalTime;

    private bool m_is3D;

    /// <summary>
    /// When false, circles and finger still update but the masks keep their last sizes.
    /// </summary>
    public bool flag = true;

    private void LateUpdate() {
        UpdatePosition();
    }

    /// <summary>
    /// m_is3D is set after the first UpdatePosition, so that call leaves the target circle where it
    /// was; the projected position applies from the next LateUpdate.
    /// </summary>
    public void SetData(RectTransform from, Vector3 pos3D) {

        m_targetFrom = from;
        m_targetPos3D = pos3D;
        m_finger.transform.position = m_targetFrom.position;
        UpdatePosition();
        m_is3D = true;
    }

    /// <summary>
    /// The target circle is placed and fitted once here; with m_is3D false, later frames refit only
    /// the source circle.
    /// </summary>
    public void SetData(RectTransform from, RectTransform to) {

        m_targetFrom = from;
        m_finger.transform.position = m_targetFrom.position;

        m_circleTarget.transform.position = to.position;
        TT2Helper.SetTargetRect(m_circleTarget, to);
        m_is3D = false;

        UpdatePosition();
    }

    private void UpdatePosition() {

        bool needResetMask = false;
        if (m_circleFrom != null && m_circleTarget != null && m_targetFrom != null) {
            needResetMask |= TT2Helper.SetTargetRect(m_circleFrom, m_targetFrom);
        }

        if (m_is3D) {

            var uiPos = TT2Helper.Transform3DToUIPosition(gameObject, m_targetPos3D);
            if (m_circleTarget.anchoredPosition != uiPos) {
                m_circleTarget.anchoredPosition = uiPos;
                needResetMask = true;
            }
        }

        UpdateFinger();

        if (flag)
            UpdateMask();
    }

    private void UpdateFinger() {

        if (m_finger) {
            switch (m_state) {
                case EFingerState.Moving: {
                        var curPos = m_finger.transform.position;
                        // Covers 8% of the remaining distance per frame, so speed depends on frame
                        // rate: from 100 units away the finger is within 10 after 28 frames, as
                        // 100 × 0.92^28 ≈ 9.7.
                        var nextPos = Vector3.Lerp(curPos, m_circleTarget.position, 0.08f);
                        m_finger.transform.position = nextPos;
                        if (Vector3.Distance(m_finger.transform.position, m_circleTarget.position) <= 10) {

                            m_state = EFingerState.Wait;
                            m_intervalTime = 0;
                            m_finger.transform.position = Vector3.one * 100000;
                        }
                    }
                    break;
                case EFingerState.Wait: {

                        m_intervalTime += Time.deltaTime;
                        if (m_intervalTime >= m_fingerMoveInterval) {

                            m_intervalTime = 0;
                            m_state = EFingerState.Moving;
                            m_finger.transform.position = m_circleFrom.transform.position;
                        }
                    }
                    break;

            }
        }
    }

    public RectTransform topRect;
    public RectTransform topMaskRect;
    public RectTransform bottomRect;
    public RectTransform bottomMaskRect;
    public RectTransform leftRect;
    public RectTransform rightRect;

    /// <summary>
    /// Treats each circle's localPosition as its centre and sizeDelta as its full size when
    /// measuring edges.
    /// </summary>
    private void UpdateMask() {

        // 确定上下
        if (m_circleFrom.localPosition.y >= m_circleTarget.localPosition.y) {
            topRect = m_circleFrom;
            topMaskRect = m_fromMask;
            bottomRect = m_circleTarget;
            bottomMaskRect = m_targetMask;
        } else {
            topRect = m_circleTarget;
            topMaskRect = m_targetMask;
            bottomRect = m_circleFrom;
            bottomMaskRect = m_fromMask;
        }

        // 确定左右
        if (m_circleFrom.localPosition.x >= m_circleTarget.localPosition.x) {
            leftRect = m_circleTarget;
            rightRect = m_circleFrom;
        } else {
            leftRect = m_circleFrom;
            rightRect = m_circleTarget;
        }

        // 两图标水平距离
        var offsetX_Left = Mathf.Abs((rightRect.localPosition.x - rightRect.sizeDelta.x) - (leftRect.localPosition.x - leftRect.sizeDelta.x));
        var offsetX_RIGHT = Mathf.Abs((rightRect.localPosition.x + rightRect.sizeDelta.x) - (leftRect.localPosition.x + leftRect.sizeDelta.x));

        // 上遮罩
        float maskTop_Ancho_MinX = 0;
        float maskTop_Ancho_MaxX = 0;
        float maskTop_Ancho_MinY = 0;
        float maskTop_Ancho_MaxY = 0;
        float maskTop_SizeX = offsetX_Left;
        Vector2 maskTop_Pivot = Vector2.zero;

        var topRectPos = topRect.localPosition;
        topRectPos.y = topRect.localPosition.y - topRect.sizeDelta.y / 2;
        topMaskRect.anchoredPosition = topRectPos;

        // Anchor (1,0), pivot (1,1) and the right-edge width when the top circle is also the right
        // one, else anchor (0,0), pivot (0,1) and the left-edge width; the height is a fixed 4000.
        if (topRect == rightRect) {
            maskTop_Ancho_MinX = 1;
            maskTop_Ancho_MaxX = 1;
            maskTop_Ancho_MinY = 0;
            maskTop_Ancho_MaxY = 0;
            maskTop_SizeX = offsetX_RIGHT;
            maskTop_Pivot = new Vector2(1f, 1f);
        } else {
            maskTop_Ancho_MinX = 0;
            maskTop_Ancho_MaxX = 0;
            maskTop_Ancho_MinY = 0;
            maskTop_Ancho_MaxY = 0;
            maskTop_SizeX = offsetX_Left;
            maskTop_Pivot = new Vector2(0, 1f);
        }

        topMaskRect.pivot = maskTop_Pivot;
        topMaskRect.anchorMin = new Vector2(maskTop_Ancho_MinX, maskTop_Ancho_MinY);
        topMaskRect.anchorMax = new Vector2(maskTop_Ancho_MaxX, maskTop_Ancho_MaxY);
        topMaskRect.anchoredPosition = Vector3.zero;
        topMaskRect.sizeDelta = new Vector2(maskTop_SizeX, 4000);

        var bottomRectPos = bottomRect.localPosition;
        bottomRectPos.y = bottomRect.localPosition.y - bottomRect.sizeDelta.y / 2;

        // 下遮罩
        float maskBottom_Ancho_MinX = 0;
        float maskBottom_Ancho_MaxX = 0;
        float maskBottom_Ancho_MinY = 1;
        float maskBottom_Ancho_MaxY = 1;
        float maskBottom_SizeX = offsetX_Left;
        Vector2 maskBottom_Pivot = Vector2.zero;

        // Mirror of the top case with anchor y 1 and a bottom pivot, choosing the side by whether
        // the bottom circle is also the left one.
        if (bottomRect == leftRect) {
            maskBottom_Ancho_MinX = 0;
            maskBottom_Ancho_MaxX = 0;
            maskBottom_Ancho_MinY = 1;
            maskBottom_Ancho_MaxY = 1;
            maskBottom_SizeX = offsetX_Left;
            maskBottom_Pivot = new Vector2(0f, 0f);
        } else {
            maskBottom_Ancho_MinX = 1;
            maskBottom_Ancho_MaxX = 1;
            maskBottom_Ancho_MinY = 1;
            maskBottom_Ancho_MaxY = 1;
            maskBottom_SizeX = offsetX_RIGHT;
            maskBottom_Pivot = new Vector2(1f, 0f);
        }

        bottomMaskRect.anchorMin = new Vector2(maskBottom_Ancho_MinX, maskBottom_Ancho_MinY);
        bottomMaskRect.anchorMax = new Vector2(maskBottom_Ancho_MaxX, maskBottom_Ancho_MaxY);
        bottomMaskRect.anchoredPosition = Vector3.zero;
        bottomMaskRect.pivot = maskBottom_Pivot;
        bottomMaskRect.sizeDelta = new Vector2(maskBottom_SizeX, 4000);

        Vector2 tempSizeDelta = new Vector2(0, 0);
        tempSizeDelta = m_left_mask.sizeDelta;
        // Edge masks reach from their own position to the outer edges: left mask to the left
        // circle's left edge, right to the right circle's right edge, top to the top circle's
        // upper edge, bottom to the bottom circle's lower edge.
        tempSizeDelta.x = Mathf.Max(0, Mathf.Abs(leftRect.localPosition.x - (leftRect.sizeDelta.x) / 2 - m_left_mask.localPosition.x));
        m_left_mask.sizeDelta = tempSizeDelta;
        tempSizeDelta = m_right_mask.sizeDelta;
        tempSizeDelta.x = Mathf.Max(0, Mathf.Abs(m_right_mask.localPosition.x - (rightRect.localPosition.x + (rightRect.sizeDelta.x) / 2)));
        m_right_mask.sizeDelta = tempSizeDelta;
        tempSizeDelta = m_top_mask.sizeDelta;
        tempSizeDelta.y = Mathf.Max(0, Mathf.Abs(m_top_mask.localPosition.y - (topRect.localPosition.y + (topRect.sizeDelta.y) / 2)));
        m_top_mask.sizeDelta = tempSizeDelta;
        tempSizeDelta = m_bottom_mask.sizeDelta;
        tempSizeDelta.y = Mathf.Max(0, Mathf.Abs(bottomRect.localPosition.y - (bottomRect.sizeDelta.y) / 2 - m_bottom_mask.localPosition.y));
        m_bottom_mask.sizeDelta = tempSizeDelta;

        // 中间遮罩

        tempSizeDelta = Vector2.zero;
        // Inner edges facing the gap: top circle's lower edge, right circle's left edge, bottom
        // circle's upper edge, left circle's right edge.
        var topY = topRect.localPosition.y - topRect.sizeDelta.y / 2;
        var rightX = rightRect.localPosition.x - rightRect.sizeDelta.x / 2;
        var bottomY = bottomRect.localPosition.y + bottomRect.sizeDelta.y / 2;
        var leftX = leftRect.localPosition.x + leftRect.sizeDelta.x / 2;
        // Sized only when a gap exists on some axis, otherwise zero. Example: source (0,0), target
        // (300,200), both 100 square, give topY 150, bottomY 50, rightX 250, leftX 50, so a 200 ×
        // 100 mask centred at (150,100).
        if (rightX > leftX || topY > bottomY) {
            tempSizeDelta.x = Mathf.Abs(rightX - leftX);
            tempSizeDelta.y = Mathf.Abs(topY - bottomY);
        }

        m_center_mask.localPosition = new Vector3((rightRect.localPosition.x + leftRect.localPosition.x) / 2, (topRect.localPosition.y + bottomRect.localPosition.y) / 2);
        m_center_mask.sizeDelta = tempSizeDelta;
    }
}
