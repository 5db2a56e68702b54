/*
 * Drives a map-editor camera that orbits a pivot. A hidden CameraPoint sits at the pivot plus a
 * base offset. Each LateUpdate rotates that offset by two slider values and copies the point's
 * pose onto m_3DCamera. In Update, a mouse drag changes the sliders (rotate), or pans the pivot
 * within map bounds after a long press switches to MOVE. A two-finger pinch scales the offset
 * within zoom limits. SetCamera derives the pivot and offset from where the camera's view meets
 * the ground plane, then calls ResetPosition.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class MapEditorCameraController : MonoBehaviour
{
    public enum CameraState
    {
        MOVE, ROTATE
    }

    /// <summary>
    /// Converts pixels into slider units: a 100 px horizontal drag adds 0.5 to SliderValueY, which
    /// SliderRotate turns into 180 degrees of yaw.
    /// </summary>
    public float m_rotateSpeed = 0.005f;
    /// <summary>
    /// Extra factor for vertical drags: with the defaults, 10 px adds 10 * 0.005 * 4 = 0.2 to
    /// SliderValueZ.
    /// </summary>
    public int m_mutiple_Y = 4;

    /// <summary>
    /// The offset length must stay strictly between x and y after a pinch; SetCamera raises y to
    /// suit the camera it is given.
    /// </summary>
    public Vector2 m_zoomLimit = new Vector2(5, 20);
    private Vector2 m_rotateLimitY = new Vector2(-88, 88);
    /// <summary>
    /// Pitch clamp in degrees, applied about Z by SliderRotate.
    /// </summary>
    private Vector2 m_rotateLimitZ = new Vector2(-30, 10);


    /// <summary>
    /// 0.5 means no rotation; SliderRotate works from each value minus 0.5.
    /// </summary>
    private float SliderValueY = .5f;
    private float SliderValueZ = .5f;

    /// <summary>
    /// ROTATE by default; MousePress switches to MOVE after a long press and back when the button
    /// is released.
    /// </summary>
    private CameraState m_cameraTransState;

    public GameObject m_cameraPointParent;

    public UIMapEditorControl m_control;

    public Camera m_3DCamera;

    public DaldanexButton m_cameraMove;
    public GameObject m_toggleSprite;

    /// <summary>
    /// 相机朝向点的父节点
    /// </summary>
    private Transform m_lookAtPointParent;
    /// <summary>
    /// 相机挂点
    /// </summary>
    private Transform m_cameraPoint;
    /// <summary>
    /// 相机朝向点
    /// </summary>
    private Vector3 m_position;

    /// <summary>
    /// Starting offset and pivot, restored by ResetPosition.
    /// </summary>
    private Vector3 m_initPosOffset;
    private Vector3 m_initPosition;
    /// <summary>
    /// 相机偏移位置
    /// </summary>
    private Vector3 m_posOffset;

    /// <summary>
    /// Persisted through the CameraMoveSpeed property.
    /// </summary>
    private float m_cameraMoveSpeed;

    public DaldanexButton m_resetCamPos;

    /// <summary>
    /// Every input handler returns early unless the brush allows camera movement.
    /// </summary>
    public bool CanControlCam
    {
        get
        {
            return m_control.m_UIMapEditorBrush.CanMoveCamera;
        }
    }
    /// <summary>
    /// Created on first use as a child of m_cameraPointParent, so that field must be assigned
    /// before any access.
    /// </summary>
    private Transform LookAtPointParent
    {
        get
        {
            if (m_lookAtPointParent == null)
            {
                m_lookAtPointParent = new GameObject("LookAtPointParent").transform;
                m_lookAtPointParent.parent = m_cameraPointParent.transform;
                m_lookAtPointParent.position = Vector3.zero;
            }
            return m_lookAtPointParent;
        }
        set { m_lookAtPointParent = value; }
    }

    private Transform CameraPoint
    {
        get
        {
            if (m_cameraPoint == null)
            {
                m_cameraPoint = new GameObject("CameraPoint").transform;
                m_cameraPoint.parent = m_cameraPointParent.transform;
                m_cameraPoint.position = Vector3.zero;
            }
            return m_cameraPoint;
        }
        set { m_cameraPoint = value; }
    }

    /// <summary>
    /// The camera point is placed at the unrotated base offset; the next SliderRotate applies the
    /// slider rotation again.
    /// </summary>
    private Vector3 Position
    {
        get { return m_position; }
        set
        {
            m_position = value;
            LookAtPointParent.position = m_position;
            CameraPoint.position = m_position + m_posOffset;
            m_posOffset = CameraPoint.position - LookAtPointParent.position;
        }
    }

    /// <summary>
    /// Example: tile root at x = 0 with m_row = 20 gives (0, 20).
    /// </summary>
    public Vector2 PositionLimit_X
    {
        get
        {
            Vector2 limit = new Vector2(m_control.m_tileRoot.transform.position.x,
                m_control.m_tileRoot.transform.position.x + m_control.m_mapData.m_row);
            return limit;
        }
    }

    /// <summary>
    /// Z runs from the root's z minus m_col up to the root's z, so the map extends toward negative
    /// Z.
    /// </summary>
    public Vector2 PositionLimit_Z
    {
        get
        {
            Vector2 limit = new Vector2(m_control.m_tileRoot.transform.position.z - m_control.m_mapData.m_col,
                m_control.m_tileRoot.transform.position.z );
            return limit;
        }
    }

    /// <summary>
    /// Finger distance from the previous pinch frame; 0 means no earlier sample.
    /// </summary>
    private float m_oldDistance1;
    private bool m_isPress;
    private float m_pressCurTime;
    public float m_pressTime = 1;
    public UISprite m_pressPercent;

    /// <summary>
    /// The setter saves every change to PlayerPrefs, and Start reads it back with a default of 0.5.
    /// </summary>
    public float CameraMoveSpeed
    {
        get { return m_cameraMoveSpeed; }
        set
        {
            m_cameraMoveSpeed = value;
            PlayerPrefs.SetFloat("CameraMoveSpeed", m_cameraMoveSpeed);
        }
    }

    void Start()
    {
        CameraMoveSpeed = PlayerPrefs.GetFloat("CameraMoveSpeed", 0.5f);

        UIEventListener.Get(m_resetCamPos.gameObject).onClick = (x)=> { OnClick_ResetCamera(); };
        UIEventListener.Get(m_cameraMove.gameObject).onClick = (x)=> { OnClick_ControlCamera(); };
        // The offset must be set before Position, because the setter places CameraPoint at
        // m_position + m_posOffset: pivot (0.5, 0, -0.5) puts the point at (-4.5, 5, -0.5).
        m_posOffset = m_initPosOffset = new Vector3(-5, 5, 0);
        m_initPosition = Position = new Vector3(.5f, 0, -0.5f);
        CameraPoint.LookAt(LookAtPointParent);
        m_control.m_UIMapEditorBrush.ControlType = TileMonoControlType.Brush;
        m_cameraTransState = CameraState.ROTATE;
    }

    private void OnClick_ControlCamera()
    {
        // The army drag model and unit list are hidden only while the tile-type panel is not
        // showing.
        m_control.m_UIMapEditorBrush.SetState(TileMonoControlType.ControlCamera);
        GameSystem.EventMgr.TriggerEvent(new GameEvent(UIEventIds.UIMAPEDITOR_TILE_DRAGMODEL_HIDE));
        if (!m_control.m_UIMapEditorTileType.m_uiObj.activeSelf)
        {
            GameSystem.EventMgr.TriggerEvent(new GameEvent(UIEventIds.UIMAPEDITOR_ARMY_DRAGMODEL_HIDE));
            GameSystem.EventMgr.TriggerEvent(new GameEvent(UIEventIds.UIMAPEDITOR_ARMY_CHOOSE_UNITLIST_HIDE));
        }
    }

    private void OnClick_ResetCamera()
    {
        ResetPosition();
        GameSystem.EventMgr.TriggerEvent(new GameEvent(UIEventIds.UIMAPEDITOR_TILE_DRAGMODEL_HIDE));
        if (!m_control.m_UIMapEditorTileType.m_uiObj.activeSelf)
        {
            GameSystem.EventMgr.TriggerEvent(new GameEvent(UIEventIds.UIMAPEDITOR_ARMY_DRAGMODEL_HIDE));
            GameSystem.EventMgr.TriggerEvent(new GameEvent(UIEventIds.UIMAPEDITOR_ARMY_CHOOSE_UNITLIST_HIDE));
        }
    }

    /// <summary>
    /// A value of int.MaxValue on every axis means no earlier mouse sample, so the first frame of a
    /// drag only records its position.
    /// </summary>
    private Vector3 oldPosition = new Vector3(int.MaxValue, int.MaxValue, int.MaxValue);
    private void Update()
    {
        MouseMove();
        MousePress();
        CameraZoom();
    }

    private bool m_mouseDown;
    private bool m_mouseMove;
    /// <summary>
    /// While the left button is held over non-UI space, turns per-frame mouse movement into a
    /// rotate or move by state. m_mouseMove becomes true on the first non-zero movement, which
    /// stops MousePress timing a long press.
    /// </summary>
    private void MouseMove()
    {
        if (!CanControlCam)
        {
            return;
        }

        if (m_control.CheckClickUI())
        {
            return;
        }

        if (Input.GetMouseButtonDown(0) || Input.GetMouseButton(0))
        {
            m_mouseDown = true;
        }
        else if (Input.GetMouseButtonUp(0) || !Input.GetMouseButton(0))
        {
            m_mouseDown = false;
            m_mouseMove = false;
        }

        if (!m_mouseDown)
        {
            oldPosition = new Vector3(int.MaxValue, int.MaxValue, int.MaxValue);
            return;
        }

        Vector3 curPosition = Input.mousePosition;
        if (oldPosition == new Vector3(int.MaxValue, int.MaxValue, int.MaxValue))
        {
            oldPosition = curPosition;
        }
        // No movement this frame, so nothing is applied and m_mouseMove keeps its value.
        if (Vector3.Distance(curPosition, oldPosition) == 0)
        {
            oldPosition = curPosition;
            return;
        }
        m_mouseMove = true;

        float deltaX = curPosition.x - oldPosition.x;
        float deltaY = curPosition.y - oldPosition.y;
        oldPosition = curPosition;

        switch(m_cameraTransState)
        {
            case CameraState.MOVE:
                OnDragMove(deltaX, deltaY);
                break;
            case CameraState.ROTATE:
                OnDragRotate(deltaX, deltaY);
                break;
        }
    }

    /// <summary>
    /// Times a held, motionless press: m_pressPercent fills as m_pressCurTime / m_pressTime, and on
    /// reaching m_pressTime the state becomes MOVE. Update runs MouseMove first, so on release
    /// m_mouseMove is cleared before this check returns the state to ROTATE.
    /// </summary>
    private void MousePress()
    {
        if (!CanControlCam)
        {
            return;
        }

        if (m_mouseMove)
        {
            return;
        }

        if (m_control.CheckClickUI())
        {
            return;
        }

        if (Input.GetMouseButtonDown(0) || Input.GetMouseButton(0))
        {
            m_isPress = true;
        }
        else if(Input.GetMouseButtonUp(0) || !Input.GetMouseButton(0))
        {
            m_isPress = false;
        }
        if(!m_isPress)
        {
            if (m_cameraTransState != CameraState.ROTATE)
            {
                m_cameraTransState = CameraState.ROTATE;
            }
            m_pressCurTime = 0;
            m_pressPercent.gameObject.SetActive(false);
            return;
        }
        m_pressCurTime += Time.deltaTime;
        m_pressPercent.gameObject.SetActive(true);
        m_pressPercent.fillAmount = m_pressCurTime / m_pressTime;
        if (m_cameraTransState == CameraState.MOVE)
        {
            m_pressPercent.gameObject.SetActive(true);
        }
        if(m_cameraTransState == CameraState.ROTATE && m_pressCurTime >= m_pressTime)
        {
            m_pressPercent.gameObject.SetActive(true);
            m_cameraTransState = CameraState.MOVE;
        }
    }

    /// <summary>
    /// Runs after Update has applied input, and applies the slider rotation even while no camera is
    /// assigned.
    /// </summary>
    private void LateUpdate()
    {
        SliderRotate();
        if (!CheckCameraIsNull())
        {
            m_3DCamera.transform.position = CameraPoint.position;
            m_3DCamera.transform.rotation = CameraPoint.rotation;
            Debug.DrawLine(CameraPoint.position, LookAtPointParent.position, Color.red);
            Debug.DrawLine(m_3DCamera.transform.position, CameraPoint.position, Color.blue);
        }
    }

    /// <summary>
    /// Yaw is (SliderValueY - 0.5) * 360 and has no limit. Pitch range is |-30| + |10| = 40, so
    /// SliderValueZ = 1 gives 20, clamped to 10.
    /// </summary>
    public void SliderRotate()
    {
        float valueY = SliderValueY - 0.5f;
        float valueZ = SliderValueZ - 0.5f;

        float maxValueY = 360;
        float deltaY = valueY * maxValueY;

        maxValueY = Mathf.Abs(m_rotateLimitZ.x) + Mathf.Abs(m_rotateLimitZ.y);
        float deltaZ = Mathf.Clamp(valueZ * maxValueY, m_rotateLimitZ.x, m_rotateLimitZ.y);

        Vector3 rotatedOffset = Quaternion.Euler(new Vector3(0, deltaY, deltaZ)) * m_posOffset;
        CameraPoint.position = LookAtPointParent.position + rotatedOffset;
        CameraPoint.LookAt(LookAtPointParent.transform);
        // Writes the clamped pitch back into the slider (10 / 40 + 0.5 = 0.75), so dragging the
        // other way responds at once instead of first undoing the overshoot.
        if ((SliderValueZ - 0.5f) * maxValueY > deltaZ || (SliderValueZ - 0.5f) * maxValueY < deltaZ)
        {
            SliderValueZ = deltaZ / maxValueY + 0.5f;
        }
    }

    public void OnDragRotate(float deltaX, float deltaY)
    {
        if (!CanControlCam)
        {
            return;
        }

        if (m_control.CheckClickUI())
        {
            return;
        }

        // Any drag also clears m_isPress.
        SliderValueY += deltaX * m_rotateSpeed;
        SliderValueZ += deltaY * m_rotateSpeed * m_mutiple_Y;

        if (deltaX != 0 || deltaY != 0)
        {
            m_isPress = false;
        }
    }

    /// <summary>
    /// Pans the pivot on the ground against the drag, scaled by speed and frame time, after turning
    /// the move by the view's yaw so it follows the screen.
    /// </summary>
    private void OnDragMove(float deltaX, float deltaY)
    {
        if (!CanControlCam)
        {
            return;
        }

        if (m_control.CheckClickUI())
        {
            return;
        }

        float deltaMoveX = deltaX;
        float deltaMoveZ = deltaY;
        Vector3 pos = new Vector3(-deltaMoveX, 0, -deltaMoveZ) * CameraMoveSpeed * Time.deltaTime;
        Vector3 dir = LookAtPointParent.position - CameraPoint.position;
        dir = Vector3.ProjectOnPlane(dir, Vector3.up);
        bool isCheckPositions = (dir.x < 0 && dir.z < 0) || (dir.x > 0 && dir.z < 0);
        // Atan only returns angles between -90 and 90 degrees, so the sign flip above covers views
        // with a negative z direction. Example: the start offset (-5, 5, 0) gives dir (5, 0, 0); 5
        // / 0 is +Infinity, and Atan gives 90 degrees.
        float angle = dir.x / dir.z;
        angle = Mathf.Atan(angle);
        angle = Mathf.Rad2Deg * angle;
        pos = Quaternion.Euler(new Vector3(0, angle, 0)) * pos * (isCheckPositions ? -1 : 1);

        Vector3 newPosition = Position + pos;
        // A move that leaves the bounds is refused; an axis already outside them snaps to its
        // lower limit.
        if (newPosition.x >= PositionLimit_X.x && newPosition.x <= PositionLimit_X.y && newPosition.z >= PositionLimit_Z.x && newPosition.z <= PositionLimit_Z.y)
        {
            Position = newPosition;
        }
        else
        {
            if (Position.x < PositionLimit_X.x || Position.x > PositionLimit_X.y)
                Position = new Vector3(PositionLimit_X.x, Position.y, Position.z);
            if (Position.z < PositionLimit_Z.x || Position.z > PositionLimit_Z.y)
                Position = new Vector3(Position.x, Position.y, PositionLimit_Z.x);
        }
    }

    /// <summary>
    /// Pinch zoom multiplies the base offset by old / current finger distance. The first moving
    /// frame only records the distance, because the old value is 0.
    /// </summary>
    private void CameraZoom()
    {
        if (!CanControlCam)
        {
            return;
        }

        float currentDistance1;
        float deltaI = 0;
        if (Input.touchCount > 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
            {
                Touch t1 = Input.GetTouch(0);
                Vector2 t1Pos = t1.position;
                Touch t2 = Input.GetTouch(1);
                Vector2 t2Pos = t2.position;
                currentDistance1 = Vector3.Distance(t1Pos, t2Pos);

                if (currentDistance1 != 0)
                {
                    deltaI = m_oldDistance1 / currentDistance1;
                }
                m_oldDistance1 = currentDistance1;
            }
        }
        else
        {
            m_oldDistance1 = 0;
        }

        if (deltaI == 0)
        {
            return;
        }

        Vector3 pos = m_posOffset;
        pos *= deltaI;
        float angle = Vector3.Distance(Vector3.zero, pos);
        // Example: offset (-5, 5, 0) has length 7.07, and a ratio of 0.8 gives 5.66, which is
        // accepted; another 0.8 gives 4.53, which is below 5 and is ignored.
        if (angle > m_zoomLimit.x && angle < m_zoomLimit.y)
        {
            m_posOffset = pos;
        }
    }

    public void ResetPosition()
    {
        // The offset is restored before Position, since the setter places the camera point from
        // it; 0.5 returns both sliders to no rotation.
        m_posOffset = m_initPosOffset;
        SliderValueY = .5f;
        SliderValueZ = .5f;
        Position = m_initPosition;
        SliderValueY = .5f;
        SliderValueZ = .5f;
    }

    /// <summary>
    /// Returns the first collider's GameObject under the mouse, or null when there is no camera or
    /// no hit.
    /// </summary>
    public GameObject Ray()
    {
        if (CheckCameraIsNull())
        {
            return null;
        }
        Ray myRay = m_3DCamera.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;
        if (Physics.Raycast(myRay, out hit, Mathf.Infinity))
        {
            GameObject hitObj = hit.collider.gameObject;
            return hitObj;
        }
        return null;
    }

    public void UpdateMoveState()
    {
        if (m_toggleSprite)
            m_toggleSprite.SetActive(m_control.m_UIMapEditorBrush.CanMoveCamera);
    }

    /// <summary>
    /// A null camera clears the field, after which LateUpdate stops driving any camera.
    /// </summary>
    public void SetCamera(Camera camera)
    {
        m_3DCamera = camera;

        if (camera == null)
            return;

        Vector3 position = m_3DCamera.transform.position;
        Vector3 direct = m_3DCamera.transform.forward;
        Vector3 planeNormal = Vector3.up;
        Vector3 planePoint = new Vector3(0, 0, 0);
        // Example: a camera at (0, 10, -10) looking 45 degrees down meets y = 0 at the origin, so
        // the offset is (0, 10, -10) and the zoom maximum becomes 14.14 + 5.
        Vector3 groundPoint = LineToPlanePoint(position, direct, planeNormal, planePoint);
        m_posOffset = m_initPosOffset = position - groundPoint;
        m_initPosition = Position = groundPoint;

        m_zoomLimit = new Vector2(m_zoomLimit.x, Vector3.Distance(groundPoint, position) + 5);

        // These components are added when missing, so physics raycasts from this camera can
        // produce pointer events.
        PhysicsRaycaster physicsRaycaster = m_3DCamera.GetComponent<PhysicsRaycaster>();
        if (physicsRaycaster == null)
        {
            m_3DCamera.gameObject.AddComponent<PhysicsRaycaster>();
        }
        EventSystem eventSystem = m_3DCamera.GetComponent<EventSystem>();
        if (eventSystem == null)
        {
            m_3DCamera.gameObject.AddComponent<EventSystem>();
        }
        StandaloneInputModule standaloneInputModule = m_3DCamera.GetComponent<StandaloneInputModule>();
        if (standaloneInputModule == null)
        {
            m_3DCamera.gameObject.AddComponent<StandaloneInputModule>();
        }
        ResetPosition();
    }

    public bool CheckCameraIsNull()
    {
        return m_3DCamera == null;
    }

    /// <summary>
    /// 求射线和平面的交点
    /// </summary>
    /// <param name="point">射线的起点</param>
    /// <param name="direct">射线的方向向量</param>
    /// <param name="planeNormal">平面的法线向量</param>
    /// <param name="planePoint">平面上的点</param>
    public Vector3 LineToPlanePoint(Vector3 point, Vector3 direct, Vector3 planeNormal, Vector3 planePoint)
    {
        // d is measured along the raw direction but applied to the normalized one, so the point is
        // exact only for a unit direction such as transform.forward; a direction parallel to the
        // plane makes the divisor zero.
        float d = Vector3.Dot(planePoint - point, planeNormal) / Vector3.Dot(direct, planeNormal);
        return d * direct.normalized + point;
    }

    /// <summary>
    /// 求射线出发点到射线和平面的交点的距离
    /// </summary>
    public float RayToPlaneLength(Vector3 point, Vector3 direct, Vector3 planeNormal, Vector3 planePoint)
    {
        return Vector3.Distance(point, LineToPlanePoint(point, direct, planeNormal, planePoint));
    }
}
