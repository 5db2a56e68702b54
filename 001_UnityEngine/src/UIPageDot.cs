/*
 * Page indicator dot: after Start has registered its listener, turning the toggle on hides its red
 * point, so visiting a page clears its marker.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIPageDot : UIPrefab
{
    public Toggle m_toggle;
    public Image m_redPoint;

    private void Start()
    {
        m_toggle.onValueChanged.AddListener(delegate (bool x) {
            if (x && m_redPoint)
            {
                TT2Helper.SetGameObjectActive(m_redPoint.gameObject, false);
            }
        });
    }
}
