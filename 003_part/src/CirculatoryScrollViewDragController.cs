using UnityEngine;

/// <summary>
/// Turns the CirculatoryScrollView on its object with the mouse: a press that hits one of its
/// items through the target camera (on the layers of the mask) starts a drag, moving the mouse
/// turns the view, and the release lets it settle on the nearest item.
/// </summary>
public class CirculatoryScrollViewDragController : MonoBehaviour
{
    private Camera m_targetCamera;
    private int m_rayCastMask;
    private bool m_dragging;
    private Vector3 m_lastPosition;
    private CirculatoryScrollView m_scrollView;

    public void SetTargetCameraAndMask(Camera targetCamera, int mask)
    {
        m_targetCamera = targetCamera;
        m_rayCastMask = mask;
    }

    void Awake()
    {
        m_scrollView = GetComponent<CirculatoryScrollView>();
    }

    void Update()
    {
        if (m_targetCamera == null || m_scrollView == null)
        {
            return;
        }

        if (Input.GetMouseButtonDown(0))
        {
            RaycastHit hit;
            Ray ray = m_targetCamera.ScreenPointToRay(Input.mousePosition);
            m_dragging = Physics.Raycast(ray, out hit, Mathf.Infinity, m_rayCastMask)
                && hit.collider.GetComponentInParent<CirculatoryItem>() != null;
            m_lastPosition = Input.mousePosition;
        }
        else if (m_dragging && Input.GetMouseButton(0))
        {
            Vector3 delta = Input.mousePosition - m_lastPosition;
            m_lastPosition = Input.mousePosition;
            m_scrollView.OnDragEnhanceViewMove(new Vector2(delta.x, delta.y));
        }
        else if (m_dragging && Input.GetMouseButtonUp(0))
        {
            m_dragging = false;
            m_scrollView.OnDragEnhanceViewEnd();
        }
    }
}
