/*
 * Each frame copies the map timer's fraction into an Image fill and/or a Slider and prints the
 * remaining time. m_isReverseFill shows the remainder instead, so 0.3 becomes 0.7. It does nothing
 * while the control centre or its map data is missing.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIMapTime : MonoBehaviour
{
    public Slider m_slider;
    public Image m_image;
    public Text m_timeTx;

    public bool m_isReverseFill;
    float m_timePrecent;
    float m_value;

    void Update()
    {
        if(TT2ControlCenter.Instance != null && TT2ControlCenter.Instance.m_mapData != null)
        {
            m_timePrecent = TT2ControlCenter.Instance.m_mapData.m_mapTime.TimePrecent;
            m_value = m_isReverseFill ? 1 - m_timePrecent : m_timePrecent;
            if (m_image)
            {
                m_image.fillAmount = m_value;
            }
            if (m_slider)
            {
                m_slider.value = m_value;
            }
            // LeftTime is truncated to an int before TimeHelper formats it.
            TT2Helper.SetText(m_timeTx, TimeHelper.TimeToString((int)TT2ControlCenter.Instance.m_mapData.m_mapTime.LeftTime));
        }
    }
}
