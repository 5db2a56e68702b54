/*
 * Shows and hides the direction panel by playing its tween forward or backward.
 */
using UnityEngine;

public class UIDirectionPanel : MonoBehaviour
{
    [SerializeField]
    private UITweener m_directionPanelTweener;

    public void ShowPanel()
    {
        m_directionPanelTweener.PlayForward();
    }

    public void HidePanel()
    {
        m_directionPanelTweener.PlayReverse();
    }
}
