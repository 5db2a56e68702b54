// Stand-in for NGUI's UIScrollView (moves its panel, and the panel's clip offset the other way, so the content
// scrolls under a fixed clip region), UIDragScrollView (hands drags on an item to its scroll view) and SpringPanel
// (eases a panel to a position over the frames, then calls onFinished).
using UnityEngine;

[RequireComponent(typeof(UIPanel))]
public class UIScrollView : MonoBehaviour
{
    public enum Movement { Horizontal, Vertical, Unrestricted, Custom }
    public enum DragEffect { None, Momentum, MomentumAndSpring }

    public Movement movement = Movement.Horizontal;
    public DragEffect dragEffect = DragEffect.MomentumAndSpring;
    const float scrollWheelFactor = 0.25f;

    public UIPanel panel { get { return GetComponent<UIPanel>(); } }

    /// <summary>The box around the widgets under the scroll view, in its own space.</summary>
    public Bounds bounds
    {
        get
        {
            UIWidget[] widgets = GetComponentsInChildren<UIWidget>();
            if (widgets.Length == 0) return new Bounds(Vector3.zero, Vector3.zero);
            bool first = true;
            Bounds b = new Bounds();
            foreach (UIWidget w in widgets)
            {
                Vector3 half = new Vector3(w.width * 0.5f, w.height * 0.5f, 0f);
                foreach (Vector3 corner in new[] { -half, half })
                {
                    Vector3 p = transform.InverseTransformPoint(w.transform.TransformPoint(corner));
                    if (first) { b = new Bounds(p, Vector3.zero); first = false; }
                    else b.Encapsulate(p);
                }
            }
            return b;
        }
    }

    public bool shouldMoveVertically { get { return movement != Movement.Horizontal && panel != null && bounds.size.y > panel.height; } }

    /// <summary>Moves the content (the panel) by this much; the clip region stays.</summary>
    internal void MoveRelative(Vector3 relative)
    {
        transform.localPosition += relative;
        UIPanel p = panel;
        if (p != null) p.clipOffset = new Vector2(p.clipOffset.x - relative.x, p.clipOffset.y - relative.y);
    }

    /// <summary>Puts the content's top-left corner at the clip region's top-left corner.</summary>
    public void ResetPosition()
    {
        UIPanel p = panel;
        if (p == null) return;
        Bounds b = bounds;
        Vector4 clip = p.baseClipRegion;
        float left = clip.x + p.clipOffset.x - p.width * 0.5f;
        float top = clip.y + p.clipOffset.y + p.height * 0.5f;
        MoveRelative(new Vector3(left - b.min.x, top - b.max.y, 0f));
    }

    /// <summary>A drag of the content, along the directions it may move in.</summary>
    internal void Drag(Vector2 delta)
    {
        if (movement == Movement.Horizontal) delta.y = 0f;
        else if (movement == Movement.Vertical) delta.x = 0f;
        MoveRelative(new Vector3(delta.x, delta.y, 0f));
    }

    /// <summary>A turn of the mouse wheel: the content moves a quarter of the view per step (up for a negative delta),
    /// kept from leaving the view.</summary>
    public void Scroll(float delta)
    {
        UIPanel p = panel;
        if (!enabled || p == null) return;
        if (movement == Movement.Horizontal)
        {
            float step = delta * scrollWheelFactor * p.width;
            Bounds b = bounds;
            float left = p.baseClipRegion.x + p.clipOffset.x - p.width * 0.5f;
            float right = left + p.width;
            step = Mathf.Clamp(step, Mathf.Min(0f, right - b.max.x), Mathf.Max(0f, left - b.min.x));
            MoveRelative(new Vector3(step, 0f, 0f));
        }
        else
        {
            float step = -delta * scrollWheelFactor * p.height;
            Bounds b = bounds;
            float top = p.baseClipRegion.y + p.clipOffset.y + p.height * 0.5f;
            float bottom = top - p.height;
            step = Mathf.Clamp(step, Mathf.Min(0f, top - b.max.y), Mathf.Max(0f, bottom - b.min.y));
            MoveRelative(new Vector3(0f, step, 0f));
        }
    }
}

public class UIDragScrollView : MonoBehaviour
{
    public UIScrollView scrollView;

    void OnDrag(Vector2 delta)
    {
        if (scrollView == null) scrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
        if (scrollView != null && scrollView.enabled) scrollView.Drag(delta);
    }
}

public class SpringPanel : MonoBehaviour
{
    public delegate void OnFinished();

    public Vector3 target = Vector3.zero;
    public float strength = 10f;
    public OnFinished onFinished;

    void Update()
    {
        // NGUI's spring: each millisecond closes 0.1% x strength of the remaining way.
        int ms = Mathf.RoundToInt(Mathf.Min(Time.unscaledDeltaTime, 1f) * 1000f);
        Vector3 before = transform.localPosition;
        Vector3 after = Vector3.Lerp(before, target, 1f - Mathf.Pow(1f - Mathf.Clamp01(0.001f * strength), ms));
        bool done = (after - target).sqrMagnitude < 0.01f;
        if (done)
        {
            after = target;
            enabled = false;
        }
        transform.localPosition = after;
        UIPanel panel = GetComponent<UIPanel>();
        if (panel != null) panel.clipOffset = new Vector2(panel.clipOffset.x - (after.x - before.x), panel.clipOffset.y - (after.y - before.y));
        if (done && onFinished != null) onFinished();
    }

    /// <summary>Starts easing the object (a panel) to the local position pos.</summary>
    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPanel sp = go.GetComponent<SpringPanel>();
        if (sp == null) sp = go.AddComponent<SpringPanel>();
        sp.target = pos;
        sp.strength = strength;
        sp.onFinished = null;
        sp.enabled = true;
        return sp;
    }
}
