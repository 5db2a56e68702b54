/*
 * Scrolls the camera while a building is being moved and the pointer nears a screen edge. Start
 * measures the area between m_ld and m_rt, trims a margin from each side and stores the inner
 * rectangle as bounds centred on zero. Update then asks GetDir each frame which edge the pointer
 * has crossed and drags the camera by m_cameraMoveSpeed along that axis.
 */
using UnityEngine;
public class ScreenBound : MonoBehaviour
{
    public int m_leftRightBound = 20;//手指弹出边距
    public int m_upDownBound = 20;//手指弹出边距
    public float m_cameraMoveSpeed = 1f;//镜头拉动速度

    public RectTransform m_ld;
    public RectTransform m_rt;
    public Canvas m_c;
    private RectTransform m_cTf;
    public Camera m_cCamera;
    public RectTransform m_relativeObj;

    public Vector2 screen;
    public float m_left;
    public float m_right;
    public float m_top;
    public float m_bottom;

    void Start()
    {
        m_cTf = m_c.GetComponent<RectTransform>();
        screen = new Vector2(Mathf.Abs(m_rt.position.x - m_ld.position.x), Mathf.Abs(m_rt.position.y - m_ld.position.y));
        // Each margin is the size divided by the bound value, not a pixel count. Example: a width
        // of 1000 with m_leftRightBound 20 gives w = 1000 - 50*2 = 900, so m_left is -450 and
        // m_right is 450.
        float w = screen.x - (screen.x / m_leftRightBound) * 2;
        float h = screen.y - (screen.y / m_upDownBound) * 2;

        m_left = -w / 2;
        m_right = w / 2;
        m_top = h / 2;
        m_bottom = -h / 2;

        m_relativeObj.sizeDelta = new Vector2(w, h);
    }

    void Update()
    {
        // Edge scrolling runs only while the building operation is in the Move state.
        if (TT2ControlCenter.Instance != null && TT2ControlCenter.Instance.m_buildingOperation.State == EBuildingOperationState.Move)
        {
            switch (GetDir())
            {
                case EScreenBoundDir.Left:
                    TT2ControlCenter.Instance.m_cam.OnDragMove(new Vector2(m_cameraMoveSpeed, 0));
                    break;
                case EScreenBoundDir.Right:
                    TT2ControlCenter.Instance.m_cam.OnDragMove(new Vector2(-m_cameraMoveSpeed, 0));
                    break;
                case EScreenBoundDir.Top:
                    TT2ControlCenter.Instance.m_cam.OnDragMove(new Vector2(0, -m_cameraMoveSpeed));
                    break;
                case EScreenBoundDir.Bottom:
                    TT2ControlCenter.Instance.m_cam.OnDragMove(new Vector2(0, m_cameraMoveSpeed));
                    break;
                default:
                    break;
            }
        }
    }

    public EScreenBoundDir GetDir()
    {
        Vector2 movePos;
        // The pointer is mapped into the canvas's local space so it can be compared with the
        // zero-centred bounds. Vertical edges are tested first, so a corner reports Top or Bottom.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(m_cTf, Input.mousePosition, m_cCamera, out movePos);
        if (movePos.y >= m_top)
        {
            return EScreenBoundDir.Top;
        }
        else if (movePos.y <= m_bottom)
        {
            return EScreenBoundDir.Bottom;
        }
        else if (movePos.x <= m_left)
        {
            return EScreenBoundDir.Left;
        }
        else if (movePos.x >= m_right)
        {
            return EScreenBoundDir.Right;
        }
        else
        {
            return EScreenBoundDir.None;
        }
    }
}
