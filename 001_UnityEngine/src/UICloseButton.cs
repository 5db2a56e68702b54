/*
 * Shows or hides the close button by playing its tween forward or in reverse.
 */
using UnityEngine;

public class UICloseButton : MonoBehaviour
{
    public UITweener m_closeBtnTweener;
    public UIButton m_buttonScript;

    public void Show()
    {
        m_closeBtnTweener.PlayForward();
    }

    public void Hide()
    {
        m_closeBtnTweener.PlayReverse();
    }
}
