/*
 * Frames a run of listed property items for a teaching step: SetData stores the first and last
 * item, their count, sizes and hint text, and each LateUpdate refits the highlight circle, writing
 * position or size only when they differ.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UITeacherMask_HousePropertyInfo : UITeacherMask_Base {

    public RectTransform m_cicle;
    public Text m_infoTx;

    [HideInInspector]
    public bool m_isClick;

    private float m_width;
    private float m_preItemHeight;
    private float m_spacingY;

    private RectTransform m_item1;
    private RectTransform m_item2;

    private int m_itemCount;

    private void LateUpdate() {

        if (m_item1 != null) {

            // With no second item the circle is simply fitted onto the first.
            if (m_item2 == null) {
                TT2Helper.SetTargetRect(m_cicle, m_item1);
                return;
            }

            var p1 = m_item1.position;
            var p2 = m_item2.position;

            // Midpoint of the two items' world positions, e.g. y 400 and 100 give (100 − 400) / 2
            // + 400 = 250.
            var targetPos = (p2 - p1) / 2 + p1;
            if (m_cicle.position != targetPos) {
                m_cicle.position = targetPos;
            }

            var targetSize = new Vector2(m_width, 0);
            // Covers itemCount items plus the gaps between them: 3 items of 80 with spacing 10
            // give 3 × 80 + 2 × 10 = 260.
            targetSize.y = m_itemCount * m_preItemHeight + (m_itemCount - 1) * m_spacingY;
            if (m_cicle.sizeDelta != targetSize) {
                m_cicle.sizeDelta = targetSize;
            }
        }
    }

    /// <param name="tf1">第一个道具</param>
    /// <param name="tf2">第二个道具</param>
    /// <param name="itemCount">道具数量</param>
    /// <param name="width">道具蒙版宽度</param>
    /// <param name="height">道具蒙版高度</param>
    /// <param name="spacingY">道具之间的在Y上的距离</param>
    /// <param name="txt">提示文字</param>
    public void SetData(RectTransform tf1, RectTransform tf2, int itemCount, float width, float height, float spacingY, string txt) {

        m_item1 = tf1;
        m_item2 = tf2;
        m_itemCount = itemCount;
        m_width = width;
        m_preItemHeight = height;
        m_spacingY = spacingY;
        TT2Helper.SetText(m_infoTx, txt);
    }

    protected override void OnPointerClick_Inherit(PointerEventData eventData) {
        // Nothing in this class clears the flag again.
        m_isClick = true;
    }
}
