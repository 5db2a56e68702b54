/*
 * Slides the top panel in or out by playing one tween forward or in reverse.
 */
using UnityEngine;

public class UITopPanel : MonoBehaviour
{
    public UITweener m_topTweener;

    public void Show()
    {
        m_topTweener.PlayForward();
    }

    public void Hide()
    {
        m_topTweener.PlayReverse();
    }
}
