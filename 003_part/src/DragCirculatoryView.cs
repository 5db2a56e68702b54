using UnityEngine;

/// <summary>
/// Put on each item of a CirculatoryScrollView: NGUI drags on the item turn the view, and the
/// release lets it settle on the nearest item.
/// </summary>
public class DragCirculatoryView : MonoBehaviour
{
    private CirculatoryScrollView m_scrollView;

    public void SetScrollView(CirculatoryScrollView scrollView)
    {
        m_scrollView = scrollView;
    }

    void OnDrag(Vector2 delta)
    {
        if (m_scrollView != null)
        {
            m_scrollView.OnDragEnhanceViewMove(delta);
        }
    }

    void OnPress(bool isPressed)
    {
        if (m_scrollView != null && !isPressed)
        {
            m_scrollView.OnDragEnhanceViewEnd();
        }
    }
}
