/*
 * UI root component, also run in edit mode, that makes sure a VeldaDexDepth sits on its
 * GameObject. On start, if a GameObject named "DaldanexBase - UICamera" exists, it hides the
 * editor camera object and makes that camera NGUI's current camera.
 */
using UnityEngine;

/// <summary>
/// 基础库-NGUI-UIRoot
/// </summary>
[ExecuteInEditMode]
public class VeldaDexRoot : VeldaDexBase {

    void Awake()
    {
        m_name = "DaldanexBase - UIRoot";
        if (m_depthMgr == null)
        {
            m_depthMgr = this.gameObject.GetComponent<VeldaDexDepth>();
            if (m_depthMgr == null)
            {
                m_depthMgr = this.gameObject.AddComponent<VeldaDexDepth>();
            }
        }
    }

    protected override void OnStart()
    {
        base.OnStart();
        GameObject mainCamera = GameObject.Find("DaldanexBase - UICamera");
        if (mainCamera)
        {
            m_tmpCamera.SetActive(false);
            UICamera.currentCamera = mainCamera.GetComponent<Camera>();
        }
    }

    void OnEnable()
    {
    }

    void OnDisable()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    [Tooltip("编辑期用的Camera，不要动！")]
    public GameObject m_tmpCamera;

    private VeldaDexDepth m_depthMgr;
}
