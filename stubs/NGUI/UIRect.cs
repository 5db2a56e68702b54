// Stand-in for NGUI's UIRect: the base of widgets and panels, with the four edge anchors. UpdateAnchors places the
// rectangle between its anchor targets' edges (relative position along the target's side plus an absolute offset).
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
    public class AnchorPoint
    {
        public Transform target;
        public float relative = 0f;
        public int absolute = 0;

        public AnchorPoint() { }
        public AnchorPoint(float relative) { this.relative = relative; }

        public void Set(float relative, float absolute)
        {
            this.relative = relative;
            this.absolute = Mathf.FloorToInt(absolute + 0.5f);
        }

        public void Set(Transform target, float relative, float absolute)
        {
            this.target = target;
            Set(relative, absolute);
        }
    }

    public AnchorPoint leftAnchor = new AnchorPoint();
    public AnchorPoint rightAnchor = new AnchorPoint(1f);
    public AnchorPoint bottomAnchor = new AnchorPoint();
    public AnchorPoint topAnchor = new AnchorPoint(1f);

    public abstract float alpha { get; set; }

    public Transform cachedTransform { get { return transform; } }

    /// <summary>The nearest UIRect above this one.</summary>
    public UIRect parent { get { return NGUITools.FindInParents<UIRect>(transform.parent); } }

    public bool isAnchored
    {
        get { return leftAnchor.target != null || rightAnchor.target != null || bottomAnchor.target != null || topAnchor.target != null; }
    }

    /// <summary>Size of the rectangle (centred on its transform) in local units.</summary>
    public abstract Vector2 localSize { get; }

    /// <summary>Takes a new size and centre (in the parent's space) from the anchors.</summary>
    protected abstract void SetRect(float left, float bottom, float right, float top);

    public void ResetAnchors() { }

    public void ResetAndUpdateAnchors()
    {
        ResetAnchors();
        UpdateAnchors();
    }

    public void UpdateAnchors()
    {
        if (!isAnchored) return;
        Transform parent = transform.parent;
        Vector2 size = localSize;
        Vector3 pos = transform.localPosition;
        float left = pos.x - size.x * 0.5f, right = pos.x + size.x * 0.5f;
        float bottom = pos.y - size.y * 0.5f, top = pos.y + size.y * 0.5f;
        if (leftAnchor.target != null) left = Edge(leftAnchor, parent, true);
        if (rightAnchor.target != null) right = Edge(rightAnchor, parent, true);
        if (bottomAnchor.target != null) bottom = Edge(bottomAnchor, parent, false);
        if (topAnchor.target != null) top = Edge(topAnchor, parent, false);
        SetRect(left, bottom, right, top);
    }

    /// <summary>The anchored edge in the parent's space: along the target's horizontal or vertical extent.</summary>
    static float Edge(AnchorPoint anchor, Transform parent, bool horizontal)
    {
        Transform t = anchor.target;
        UIRect rect = t.GetComponent<UIRect>();
        Vector2 size = rect != null ? rect.localSize : Vector2.zero;
        if (rect == null && t.GetComponent<UIRoot>() is UIRoot root) size = new Vector2(root.manualWidth, root.activeHeight);
        Vector3 from = t.TransformPoint(new Vector3(-size.x * 0.5f, -size.y * 0.5f, 0f));
        Vector3 to = t.TransformPoint(new Vector3(size.x * 0.5f, size.y * 0.5f, 0f));
        if (parent != null)
        {
            from = parent.InverseTransformPoint(from);
            to = parent.InverseTransformPoint(to);
        }
        float a = horizontal ? from.x : from.y, b = horizontal ? to.x : to.y;
        return Mathf.Lerp(a, b, anchor.relative) + anchor.absolute;
    }
}
