/// <summary>
/// 挂件类型的Content  负责生成列表项  控制隐藏与显示
/// </summary>
using System.Collections.Generic;
using UnityEngine;

public class UIDecorationTypeContent : MonoBehaviour
{
    public UIScrollView m_scrollView;
    public UIGrid m_grid;
    public UIDecorationIcon m_decorationIconPrefab;
    public RenderTexture m_renderTexturePrefab;

    List<UIDecorationIcon> m_decorationIcons;

    void Awake()
    {
        m_decorationIcons = new List<UIDecorationIcon>();
        GameSystem.EventMgr.AddListener(SysEvent.DECORATION_INIT_TYPE_CONTENT, FillDecorations);
    }

    void OnDestroy()
    {
        GameSystem.EventMgr.DetachListener(SysEvent.DECORATION_INIT_TYPE_CONTENT, FillDecorations);
    }

    /// <summary>
    /// Rebuilds the list for each DECORATION_INIT_TYPE_CONTENT event. Old icons are removed, and
    /// the old cameras are turned off and their textures destroyed. Then each decoration gets its
    /// camera on, a fresh texture and a new icon.
    /// </summary>
    private bool FillDecorations(IEvent evt)
    {
        var decorations = (List<Decoration>)evt.GetParam1();

        NGUITools.DestroyChildren(m_grid.transform);                                        // 清理原有列表

        // Must run before the list is cleared, since it walks the old icons to reach their
        // cameras.
        TurncCamerasOff();

        m_decorationIcons.Clear();

        foreach (Decoration decoration in decorations)
        {
            // 摄像机
            Camera decorationCamera = SetDecorationCameraActive(decoration);
            // A separate copy per decoration, so that each camera renders into its own texture.
            RenderTexture decorationTexture = (RenderTexture)Instantiate(m_renderTexturePrefab);
            // Skipped when the decoration has no camera, since SetDecorationCameraActive then
            // returns null.
            if (decorationCamera != null)
                decorationCamera.targetTexture = decorationTexture;

            //  UIIcon
            UIDecorationIcon decorationIcon = NGUITools.AddChild(m_grid.gameObject, m_decorationIconPrefab.gameObject).GetComponent<UIDecorationIcon>();
            decorationIcon.SetDecoration(decoration);
            decorationIcon.SetRenderTexture(decorationTexture);
            decorationIcon.gameObject.SetActive(true);

            m_decorationIcons.Add(decorationIcon);
        }

        // The grid is laid out after all icons are added, and the scroll view is moved back to its
        // start.
        m_grid.Reposition();
        m_scrollView.ResetPosition();
        return false;
    }

    private Camera SetDecorationCameraActive(Decoration decoration)
    {
        Camera decorationCamera = decoration.GetComponentInChildren<Camera>(true);
        if (decorationCamera != null)
        {
            decorationCamera.gameObject.SetActive(true);
            return decorationCamera;
        }
        return null;
    }

    // 关闭不需要的摄像机
    private void TurncCamerasOff()
    {
        foreach (var decorationIcon in m_decorationIcons)
        {
            Camera cam = decorationIcon.DecorationCam;
            if (cam != null)
            {
                // The texture made for this camera in the previous fill is destroyed and detached,
                // so a decoration reused in the next fill gets a new one.
                Destroy(cam.targetTexture);
                cam.targetTexture = null;
                cam.gameObject.SetActive(false);
            }
        }
    }
}
