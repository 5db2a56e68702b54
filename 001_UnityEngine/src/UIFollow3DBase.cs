/*
 * Keeps a UI element over a point in the 3D scene: either a fixed world position given to
 * Set3DPosition or a transform given to SetTf, in both cases shifted by m_signHeightOffset.
 * Set3DPosition caches the canvas, its RectTransform and UI camera, and until it has run
 * UpdatePosition does nothing. LateUpdate repositions the element when the tracked transform has
 * moved or while the scene camera is moving. A drag on the element pans the scene camera. OnEnable
 * and OnDisable add and remove the event handlers a subclass returns from GetUIEventMap.
 */
using UnityEngine;



public class UIFollow3DBase : TT2_MouseEventBase
{
    //拖拽的相关参数
    Canvas m_canvas;
    RectTransform m_canvasTf;
    RectTransform m_rt;
    Vector3 m_3dPosition;
    Camera m_uiCamera;
    /// <summary>
    /// 标牌偏移坐标
    /// </summary>
    public Vector3 m_signHeightOffset;
    Transform m_targetTf;

    Vector3 m_lastPosition;
    #region API
    protected override void OnDrag_Inherit(UnityEngine.EventSystems.PointerEventData eventData)
    {
        // The pointer delta is passed to the scene camera, so dragging the element moves the view.
        TT2ControlCenter.Instance.m_cam.OnDragMove(eventData.delta);
    }
    #endregion
    protected virtual void OnEnable()
    {
        UpdatePosition();
        SysEventData[] handles = GetUIEventMap();
        // Handlers are registered with this GameObject as owner and detached again in OnDisable.
        for (int i = 0; i < handles.Length; i++) GameSystem.EventMgr.AddListener(handles[i].m_key, handles[i].m_handle, gameObject);
    }
    protected virtual void OnDisable()
    {
        SysEventData[] handles = GetUIEventMap();
        for (int i = 0; i < handles.Length; i++) GameSystem.EventMgr.DetachListener(handles[i].m_key, handles[i].m_handle);
    }
    protected virtual SysEventData[] GetUIEventMap()
    {
        // The base class returns an empty array, so by default nothing is registered.
        return new SysEventData[0];
    }
    void LateUpdate()
    {
        // m_lastPosition holds the target's last seen position, so a moving target triggers
        // exactly one update per frame in which it moved.
        if (m_targetTf && m_targetTf.position != m_lastPosition)
        {
            m_lastPosition = m_targetTf.position;
            UpdatePosition();
        }
        else
        if (SceneCameraBase.isMoving)
        {

            // This branch covers camera movement when there is no target or the target has not
            // moved.
            UpdatePosition();
        }
    }
    /// <summary>
    /// 设置挂靠的 fang
    /// </summary>
    /// <param name="pos"></param>
    public virtual void Set3DPosition(Vector3 pos)
    {
        m_canvas = GetComponentInParent<Canvas>();
        m_canvasTf = m_canvas.GetComponent<RectTransform>();
        m_rt = GetComponent<RectTransform>();
        m_uiCamera = m_canvas.worldCamera;
        // The offset is added to the stored fixed position; tracking a transform in
        // UpdatePosition adds it to the target's position as well.
        m_3dPosition = pos + m_signHeightOffset;
        Vector2 vec;

        // Example: a position of (0,2,0) with an offset of (0,1,0) projects the world point
        // (0,3,0) to the screen and converts it to a local point on the canvas.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(
            m_canvasTf,
            // 根据现在相机参数换算出 3D 物体在屏幕上的真实位置
            Camera.main.WorldToScreenPoint(m_3dPosition),
            //  取 2D 画布所用的 uiCamera, 这样为了防止在非 ScreenSpaceOverlay 模式下2d画布上的东西错误的根据主相机参数计算出屏幕位置
            m_canvas.worldCamera,
            out vec
        );
        // The anchored position is only written when it changes.
        if (m_rt.anchoredPosition != vec)
        {
            m_rt.anchoredPosition = vec;
        }
    }
    /// <summary>
    /// 设置挂靠的 fang
    /// </summary>
    /// <param name="tf"></param>
    public virtual void SetTf(Transform tf)
    {
        // A null transform is ignored, and any earlier target stays in use.
        if (!tf)
        {
            return;
        }
        m_targetTf = tf;
        // This call caches the canvas data. After it, UpdatePosition follows the live position of
        // the target plus the offset instead of the stored position.
        Set3DPosition(m_targetTf.position);
    }
    void UpdatePosition()
    {
        // Nothing happens until Set3DPosition has cached the canvas.
        if (m_canvasTf != null && m_canvas != null)
        {
            if (m_targetTf)
            {
                Vector2 vec;
                RectTransformUtility.ScreenPointToLocalPointInRectangle(m_canvasTf, TT2ControlCenter.Instance.m_cam.m_camera.WorldToScreenPoint(m_targetTf.transform.position + m_signHeightOffset), m_uiCamera, out vec);
                if (m_rt.anchoredPosition != vec)
                {
                    m_rt.anchoredPosition = vec;
                }
                return;
            }
            else
            {
                Vector2 vec;
                RectTransformUtility.ScreenPointToLocalPointInRectangle(m_canvasTf, TT2ControlCenter.Instance.m_cam.m_camera.WorldToScreenPoint(m_3dPosition), m_uiCamera, out vec);
                if (m_rt.anchoredPosition != vec)
                {
                    m_rt.anchoredPosition = vec;
                }
            }

        }
    }
}
