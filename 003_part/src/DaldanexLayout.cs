/*
 * Anchors an NGUI panel to a parent transform in one of several preset layouts: an edge strip, a
 * corner box, the full parent, or a fixed-size centred clip region. OnStart snapshots the layout
 * type, width and height and applies them. Update reapplies them whenever any of the three
 * changes, and because of ExecuteInEditMode this also happens in the editor. The dictionary in
 * AnchorValueTools supplies each edge's relative position on the parent. Layout pairs it with
 * pixel offsets derived from the width and height.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
[RequireComponent(typeof(UIPanel))]
public class DaldanexLayout : VeldaDexBase
{
    UIPanel m_panel;

    /// <summary>
    /// The target given to all four panel anchors. Center clears these targets instead.
    /// </summary>
    [Tooltip("UIRoot,布局父物体,布局相对于哪个物体进行设置锚点")]
    public Transform m_parent;
    /// <summary>
    /// The fields starting with m_last hold the values used by the most recent Layout, so Update
    /// can detect inspector or script changes.
    /// </summary>
    AnchorLayoutType m_lastLayoutType;
    public AnchorLayoutType m_layoutType;
    float m_lastWidth;
    public float m_width;
    float m_lastHeight;
    public float m_height;


    void Awake()
    {
        m_name = "DaldanexBase - Layout";
    }

    protected override void OnStart()
    {
        base.OnStart();
        
        // Get Components
        m_panel = (UIPanel)GetNGUIComponent(NGUIType.UIPanel);

        // Panel裁剪方式：除仅约束外一律使用SoftClip
        if (m_panel.clipping != UIDrawCall.Clipping.ConstrainButDontClip)
        {
            m_panel.clipping = UIDrawCall.Clipping.SoftClip;
        }

        m_lastLayoutType = m_layoutType;
        m_lastWidth = m_width;
        m_lastHeight = m_height;
        Layout();
    }

    void Update()
    {
        if (m_lastLayoutType != m_layoutType || m_lastWidth != m_width || m_lastHeight != m_height)
        {
            m_lastLayoutType = m_layoutType;
            m_lastWidth = m_width;
            m_lastHeight = m_height;
            Layout();
        }
    }

    /// <summary>
    /// Does nothing until OnStart has found the panel. Each call starts from reset anchors, so
    /// switching types leaves no stale offsets.
    /// </summary>
    internal void Layout()
    {
        if (!m_panel) return;
        m_panel.ResetAnchors();

        m_panel.leftAnchor.target = m_parent;
        m_panel.rightAnchor.target = m_parent;
        m_panel.topAnchor.target = m_parent;
        m_panel.bottomAnchor.target = m_parent;

        // relativeAnchor gives the relative anchor of each edge on the parent (0 or 1), and pixelOffset gives
        // the pixel offset. For example, Left with width 200 anchors the right edge at 0 plus 200,
        // making a 200-wide strip along the parent's left side.
        AnchorValue relativeAnchor = AnchorValueTools.AnchorValueRelative[m_layoutType];
        // The default is all zeros. None and Center keep it unused.
        AnchorValue pixelOffset = new AnchorValue();
        switch (m_layoutType)
        {
            case AnchorLayoutType.Left:
                {
                    pixelOffset = new AnchorValue(0f, 0f, 0f, m_width);
                    break;
                }
            case AnchorLayoutType.Top:
                {
                    // Top places both vertical anchors on the parent's top edge and pulls the
                    // bottom down by the height. For example, height 100 gives a full-width band
                    // 100 high along the top.
                    pixelOffset = new AnchorValue(0f, -m_height, 0f, 0f);
                    break;
                }
            case AnchorLayoutType.Right:
                {
                    // Right places the left edge on the parent's right edge and moves it inward by
                    // the width.
                    pixelOffset = new AnchorValue(0f, 0f, -m_width, 0f);
                    break;
                }
            case AnchorLayoutType.Bottom:
                {
                    // Bottom places both vertical anchors on the parent's bottom edge and raises
                    // the top by the height.
                    pixelOffset = new AnchorValue(m_height, 0f, 0f, 0f);
                    break;
                }
            case AnchorLayoutType.LeftTop:
                {
                    // Corner types combine one vertical and one horizontal offset. For example,
                    // width 200 and height 100 give a 200×100 box in the top-left corner.
                    pixelOffset = new AnchorValue(0f, -m_height, 0f, m_width);
                    break;
                }
            case AnchorLayoutType.RightTop:
                {
                    pixelOffset = new AnchorValue(0f, -m_height, -m_width, 0f);
                    break;
                }
            case AnchorLayoutType.RightBottom:
                {
                    pixelOffset = new AnchorValue(m_height, 0f, -m_width, 0f);
                    break;
                }
            case AnchorLayoutType.LeftBottom:
                {
                    pixelOffset = new AnchorValue(m_height, 0f, 0f, m_width);
                    break;
                }
            // Center drops all anchor targets and sets the clip region to width × height around
            // the panel's origin.
            case AnchorLayoutType.Center:
                {
                    m_panel.topAnchor.target = null;
                    m_panel.bottomAnchor.target = null;
                    m_panel.leftAnchor.target = null;
                    m_panel.rightAnchor.target = null;

                    Vector4 temp = new Vector4(0, 0, m_width, m_height);
                    m_panel.baseClipRegion = temp;
                    break;
                }
            case AnchorLayoutType.All:
                {
                    pixelOffset = new AnchorValue(0f, 0f, 0f, 0f);
                    break;
                }
            // None applies no relative or pixel values, so the anchors stay as reset, apart from
            // the targets set above.
            case AnchorLayoutType.None:
                {
                    break;
                }
            default:
                break;

        }
        if (m_layoutType != AnchorLayoutType.None)
        {
            if (m_layoutType == AnchorLayoutType.Center)
            {
                m_panel.topAnchor.target = null;
                m_panel.bottomAnchor.target = null;
                m_panel.leftAnchor.target = null;
                m_panel.rightAnchor.target = null;

                Vector4 temp = new Vector4(0, 0, m_width, m_height);
                m_panel.baseClipRegion = temp;
            }
            else
            {
                // NGUI's Set takes the relative position on the target (0 is left or bottom, 1 is
                // right or top) and the pixel offset from it.
                this.m_panel.topAnchor.Set(relativeAnchor.top, pixelOffset.top);
                this.m_panel.bottomAnchor.Set(relativeAnchor.bottom, pixelOffset.bottom);
                this.m_panel.leftAnchor.Set(relativeAnchor.left, pixelOffset.left);
                this.m_panel.rightAnchor.Set(relativeAnchor.right, pixelOffset.right);
            }
        }
        // Pushes the new anchor settings into the panel immediately.
        this.m_panel.ResetAndUpdateAnchors();
    }
}

/// <summary>
/// Holds one number per panel edge, used both for relative anchor positions and for pixel offsets.
/// </summary>
public struct AnchorValue
{
    public float top;
    public float bottom;
    public float left;
    public float right;

    public AnchorValue(float top, float bottom, float left, float right)
    {
        this.top = top;
        this.bottom = bottom;
        this.left = left;
        this.right = right;
    }
}

/// <summary>
/// Each layout's relative anchor positions are keyed by layout type. Every AnchorLayoutType used by
/// the switch above has an entry.
/// </summary>
public class AnchorValueTools
{
    public static Dictionary<AnchorLayoutType, AnchorValue> AnchorValueRelative;

    static AnchorValueTools()
    {
        Dictionary<AnchorLayoutType, AnchorValue> relativeByType = new Dictionary<AnchorLayoutType, AnchorValue>();
        // The negative values for None and Center are never passed to an anchor, because Layout
        // skips the Set calls for both types.
        relativeByType.Add(AnchorLayoutType.None, new AnchorValue(-1f, -1f, -1f, -1f));
        relativeByType.Add(AnchorLayoutType.Left, new AnchorValue(1f, 0f, 0f, 0f));
        relativeByType.Add(AnchorLayoutType.Top, new AnchorValue(1f, 1f, 0f, 1f));
        relativeByType.Add(AnchorLayoutType.Right, new AnchorValue(1f, 0f, 1f, 1f));
        relativeByType.Add(AnchorLayoutType.Bottom, new AnchorValue(0f, 0f, 0f, 1f));
        relativeByType.Add(AnchorLayoutType.LeftTop, new AnchorValue(1f, 1f, 0f, 0f));
        relativeByType.Add(AnchorLayoutType.RightTop, new AnchorValue(1f, 1f, 1f, 1f));
        relativeByType.Add(AnchorLayoutType.RightBottom, new AnchorValue(0f, 0f, 1f, 1f));
        relativeByType.Add(AnchorLayoutType.LeftBottom, new AnchorValue(0f, 0f, 0f, 0f));
        relativeByType.Add(AnchorLayoutType.Center, new AnchorValue(-2f, -2f, -2f, -2f));
        relativeByType.Add(AnchorLayoutType.All, new AnchorValue(1f, 0f, 0f, 1f));
        AnchorValueRelative = relativeByType;
    }
}
