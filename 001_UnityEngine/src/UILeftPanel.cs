/*
 * Slides the left panel in or out by playing its tweener forward or in reverse.
 */
using UnityEngine;

public class UILeftPanel : MonoBehaviour
{
    public UITweener m_leftTweener;

    public void Show()
    {
        m_leftTweener.PlayForward();
    }

    public void Hide()
    {
        m_leftTweener.PlayReverse();
    }
}
