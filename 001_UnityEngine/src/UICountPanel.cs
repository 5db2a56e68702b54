/*
 * Shows and hides the count selection panel by playing one tween forward or in reverse.
 */
using UnityEngine;

public class UICountPanel : MonoBehaviour
{
    [SerializeField]
    private UITweener m_countSelectionPanelTweener;

    public void ShowPanel()
    {
        m_countSelectionPanelTweener.PlayForward();
    }

    public void HidePanel()
    {
        m_countSelectionPanelTweener.PlayReverse();
    }
}
