// Stand-in for Unity UI's ScrollRect, layout components, masks, CanvasScaler and GraphicRaycaster (UnityEngine.UI).
// ScrollRect moves its content by drag deltas and reports normalized positions from the content and viewport
// rectangles; GraphicRaycaster finds the raycast-target graphics of its canvas under a screen point. Layout groups
// keep their settings (there is no layout pass).
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class ScrollRect : UIBehaviour, IInitializePotentialDragHandler, IBeginDragHandler, IDragHandler, IEndDragHandler, IScrollHandler
    {
        public enum MovementType { Unrestricted, Elastic, Clamped }
        public enum ScrollbarVisibility { Permanent, AutoHide, AutoHideAndExpandViewport }
        [Serializable] public class ScrollRectEvent : UnityEvent<Vector2> { }

        public RectTransform content;
        [SerializeField] RectTransform m_Viewport;
        public bool horizontal = true;
        public bool vertical = true;
        public MovementType movementType = MovementType.Elastic;
        public float elasticity = 0.1f;
        public bool inertia = true;
        public float decelerationRate = 0.135f;
        public float scrollSensitivity = 1f;
        public Scrollbar horizontalScrollbar;
        public Scrollbar verticalScrollbar;
        public ScrollRectEvent onValueChanged = new ScrollRectEvent();
        Vector2 m_Velocity;
        bool m_Dragging;

        public RectTransform viewport { get { return m_Viewport; } set { m_Viewport = value; } }
        RectTransform ViewRect { get { return m_Viewport != null ? m_Viewport : (RectTransform)transform; } }
        public Vector2 velocity { get { return m_Velocity; } set { m_Velocity = value; } }
        public void StopMovement() { m_Velocity = Vector2.zero; }

        // content rectangle in the viewport's space, and the viewport's own rectangle
        Bounds ContentBounds()
        {
            Rect r = content.rect;
            Vector3 a = ViewRect.InverseTransformPoint(content.TransformPoint(new Vector3(r.xMin, r.yMin)));
            Vector3 b = ViewRect.InverseTransformPoint(content.TransformPoint(new Vector3(r.xMax, r.yMax)));
            var bounds = new Bounds(a, Vector3.zero);
            bounds.Encapsulate(b);
            return bounds;
        }
        float Normalized(int axis)
        {
            if (content == null) return 0f;
            Bounds c = ContentBounds();
            Rect v = ViewRect.rect;
            float viewMin = axis == 0 ? v.xMin : v.yMin, viewSize = axis == 0 ? v.width : v.height;
            if (c.size[axis] <= viewSize) return viewMin > c.min[axis] ? 1f : 0f;
            return (viewMin - c.min[axis]) / (c.size[axis] - viewSize);
        }
        void SetNormalized(float value, int axis)
        {
            if (content == null) return;
            Bounds c = ContentBounds();
            Rect v = ViewRect.rect;
            float viewMin = axis == 0 ? v.xMin : v.yMin, viewSize = axis == 0 ? v.width : v.height;
            float wantedMin = viewMin - value * (c.size[axis] - viewSize);
            Vector3 p = content.localPosition;
            p[axis] += wantedMin - c.min[axis];
            if (Mathf.Abs(content.localPosition[axis] - p[axis]) > 0.01f) { content.localPosition = p; onValueChanged.Invoke(normalizedPosition); }
        }
        public Vector2 normalizedPosition
        {
            get { return new Vector2(horizontalNormalizedPosition, verticalNormalizedPosition); }
            set { SetNormalized(value.x, 0); SetNormalized(value.y, 1); }
        }
        public float horizontalNormalizedPosition { get { return Normalized(0); } set { SetNormalized(value, 0); } }
        public float verticalNormalizedPosition { get { return Normalized(1); } set { SetNormalized(value, 1); } }

        public virtual void OnInitializePotentialDrag(PointerEventData eventData) { m_Velocity = Vector2.zero; }
        public virtual void OnBeginDrag(PointerEventData eventData) { if (IsActive()) m_Dragging = true; }
        /// <summary>Moves the content by the pointer's delta along the allowed axes.</summary>
        public virtual void OnDrag(PointerEventData eventData)
        {
            if (!m_Dragging || content == null) return;
            Vector2 d = eventData.delta;
            if (!horizontal) d.x = 0f;
            if (!vertical) d.y = 0f;
            if (d == Vector2.zero) return;
            content.anchoredPosition += d;
            onValueChanged.Invoke(normalizedPosition);
        }
        public virtual void OnEndDrag(PointerEventData eventData) { m_Dragging = false; }
        public virtual void OnScroll(PointerEventData data)
        {
            if (content == null) return;
            Vector2 d = data.scrollDelta * scrollSensitivity;
            // Never swaps the scroll axis when only one axis is enabled and never clamps, unlike
            // Unity. Unity maps a horizontal wheel delta onto a vertical-only rect and restricts
            // Clamped movement to the content bounds.
            content.anchoredPosition += new Vector2(horizontal ? d.x : 0f, vertical ? -d.y : 0f);
            onValueChanged.Invoke(normalizedPosition);
        }
    }

    [Serializable]
    public class RectOffset
    {
        public int left, right, top, bottom;
        public RectOffset() { }
        public RectOffset(int left, int right, int top, int bottom) { this.left = left; this.right = right; this.top = top; this.bottom = bottom; }
        public int horizontal { get { return left + right; } }
        public int vertical { get { return top + bottom; } }
    }

    public interface ILayoutElement { }
    public interface ILayoutController { void SetLayoutHorizontal(); void SetLayoutVertical(); }

    [RequireComponent(typeof(RectTransform))]
    public abstract class LayoutGroup : UIBehaviour, ILayoutElement, ILayoutController
    {
        [SerializeField] protected RectOffset m_Padding = new RectOffset();
        public RectOffset padding { get { return m_Padding; } set { m_Padding = value; } }
        public TextAnchor childAlignment { get; set; }
        /// <summary>
        /// Empty in this stub, so no layout group ever positions or sizes its children. In Unity
        /// these calls arrange the children from padding, spacing and alignment.
        /// </summary>
        public virtual void SetLayoutHorizontal() { }
        public virtual void SetLayoutVertical() { }
    }

    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
    {
        public float spacing { get; set; }
        public bool childForceExpandWidth { get; set; } = true;
        public bool childForceExpandHeight { get; set; } = true;
        public bool childControlWidth { get; set; } = true;
        public bool childControlHeight { get; set; } = true;
        public bool childScaleWidth { get; set; }
        public bool childScaleHeight { get; set; }
    }

    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup { }
    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup { }

    public class GridLayoutGroup : LayoutGroup
    {
        public enum Corner { UpperLeft, UpperRight, LowerLeft, LowerRight }
        public enum Axis { Horizontal, Vertical }
        public enum Constraint { Flexible, FixedColumnCount, FixedRowCount }
        public Corner startCorner { get; set; }
        public Axis startAxis { get; set; }
        public Vector2 cellSize { get; set; } = new Vector2(100f, 100f);
        public Vector2 spacing { get; set; }
        public Constraint constraint { get; set; }
        public int constraintCount { get; set; } = 2;
    }

    public class LayoutElement : UIBehaviour, ILayoutElement
    {
        public bool ignoreLayout { get; set; }
        public float minWidth { get; set; } = -1f;
        public float minHeight { get; set; } = -1f;
        public float preferredWidth { get; set; } = -1f;
        public float preferredHeight { get; set; } = -1f;
        public float flexibleWidth { get; set; } = -1f;
        public float flexibleHeight { get; set; } = -1f;
    }

    public class ContentSizeFitter : UIBehaviour, ILayoutController
    {
        public enum FitMode { Unconstrained, MinSize, PreferredSize }
        public FitMode horizontalFit { get; set; }
        public FitMode verticalFit { get; set; }
        public void SetLayoutHorizontal() { }
        public void SetLayoutVertical() { }
    }

    public static class LayoutRebuilder
    {
        /// <summary>
        /// Does nothing here, whereas Unity recalculates and applies the layout under the given
        /// root at once.
        /// </summary>
        public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot) { }
        public static void MarkLayoutForRebuild(RectTransform rect) { }
    }

    public class Mask : UIBehaviour
    {
        public bool showMaskGraphic { get; set; } = true;
        public RectTransform rectTransform { get { return transform as RectTransform; } }
    }

    public class RectMask2D : UIBehaviour
    {
        public RectTransform rectTransform { get { return transform as RectTransform; } }
    }

    [RequireComponent(typeof(Canvas))]
    public class CanvasScaler : UIBehaviour
    {
        public enum ScaleMode { ConstantPixelSize, ScaleWithScreenSize, ConstantPhysicalSize }
        public enum ScreenMatchMode { MatchWidthOrHeight, Expand, Shrink }
        public ScaleMode uiScaleMode { get; set; }
        public Vector2 referenceResolution { get; set; } = new Vector2(800f, 600f);
        public ScreenMatchMode screenMatchMode { get; set; }
        public float matchWidthOrHeight { get; set; }
        /// <summary>
        /// Only stored, so the canvas is never scaled, unlike Unity, where CanvasScaler sets the
        /// canvas scale factor from these settings.
        /// </summary>
        public float scaleFactor { get; set; } = 1f;
        public float referencePixelsPerUnit { get; set; } = 100f;
    }

    /// <summary>Finds the active raycast-target graphics of its canvas that contain the pointer's screen point.</summary>
    [RequireComponent(typeof(Canvas))]
    public class GraphicRaycaster : BaseRaycaster
    {
        public enum BlockingObjects { None, TwoD, ThreeD, All }
        public bool ignoreReversedGraphics { get; set; } = true;
        public BlockingObjects blockingObjects { get; set; }
        public LayerMask blockingMask { get; set; } = -1;

        public override Camera eventCamera
        {
            get { Canvas c = GetComponent<Canvas>(); return c == null || c.renderMode == RenderMode.ScreenSpaceOverlay ? null : c.worldCamera; }
        }
        public override int sortOrderPriority { get { Canvas c = GetComponent<Canvas>(); return c != null && c.renderMode == RenderMode.ScreenSpaceOverlay ? c.sortingOrder : base.sortOrderPriority; } }

        /// <summary>
        /// ignoreReversedGraphics and blockingObjects are ignored, and hits are added in hierarchy
        /// order. Unity drops graphics facing away from the camera and sorts hits by depth, front
        /// first.
        /// </summary>
        public override void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
        {
            Camera cam = eventCamera;
            foreach (Graphic g in GetComponentsInChildren<Graphic>())
            {
                if (!g.raycastTarget || g.canvas != GetComponent<Canvas>() || !g.Raycast(eventData.position, cam)) continue;
                if (!Reachable(g)) continue;
                resultAppendList.Add(new RaycastResult { gameObject = g.gameObject, module = this, depth = g.depth, screenPosition = eventData.position,
                    worldPosition = g.transform.position, worldNormal = -g.transform.forward, index = resultAppendList.Count,
                    distance = cam == null ? 0f : Vector3.Distance(cam.transform.position, g.transform.position) });
            }
        }
        static bool Reachable(Graphic g)
        {
            for (Transform t = g.transform; t != null; t = t.parent)
            {
                CanvasGroup cg = t.GetComponent<CanvasGroup>();
                if (cg != null && cg.enabled) { if (!cg.blocksRaycasts) return false; if (cg.ignoreParentGroups) break; }
            }
            return true;
        }
    }
}
