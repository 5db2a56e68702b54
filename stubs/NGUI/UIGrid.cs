// Stand-in for NGUI's UIGrid: Reposition lays its children out in cells of cellWidth x cellHeight, in rows
// (Horizontal: left to right, then down) or columns (Vertical: top to bottom, then right), maxPerLine to a line
// (0: one line), starting at the grid's origin.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lays the grid's children out in cells when Reposition runs, which happens in Start and again on
/// the next Update after repositionNow is set; the component then turns itself off until the next
/// request.
/// </summary>
public class UIGrid : UIWidgetContainer
{
    public delegate void OnReposition();

    public enum Arrangement { Horizontal, Vertical, CellSnap }
    public enum Sorting { None, Alphabetic, Horizontal, Vertical, Custom }

    public Arrangement arrangement = Arrangement.Horizontal;
    public Sorting sorting = Sorting.None;
    public int maxPerLine = 0;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public bool animateSmoothly = false;
    public bool hideInactive = false;
    public bool keepWithinPanel = false;
    public OnReposition onReposition;

    protected bool mReposition = false;
    protected UIPanel mPanel;
    protected bool mInitDone = false;

    /// <summary>Lays the grid out on its next Update.</summary>
    public bool repositionNow { set { if (value) { mReposition = true; enabled = true; } } }

    /// <summary>The children to lay out (active ones only if hideInactive), in the order of `sorting`.</summary>
    public List<Transform> GetChildList()
    {
        Transform myTrans = transform;
        var list = new List<Transform>();
        for (int i = 0; i < myTrans.childCount; ++i)
        {
            Transform t = myTrans.GetChild(i);
            if (!hideInactive || (t && t.gameObject.activeSelf)) list.Add(t);
        }
        if (sorting == Sorting.Alphabetic) list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
        else if (sorting == Sorting.Horizontal) list.Sort((a, b) => a.localPosition.x.CompareTo(b.localPosition.x));
        else if (sorting == Sorting.Vertical) list.Sort((a, b) => b.localPosition.y.CompareTo(a.localPosition.y));
        return list;
    }

    protected virtual void Init()
    {
        mInitDone = true;
        mPanel = NGUITools.FindInParents<UIPanel>(gameObject);
    }

    protected virtual void Start()
    {
        if (!mInitDone) Init();
        Reposition();
        enabled = false;
    }

    protected virtual void Update()
    {
        Reposition();
        enabled = false;
    }

    public virtual void Reposition()
    {
        if (Application.isPlaying && !mInitDone && NGUITools.GetActive(gameObject)) Init();
        mReposition = false;
        ResetPosition(GetChildList());
        if (keepWithinPanel) ConstrainWithinPanel();
        if (onReposition != null) onReposition();
    }

    protected virtual void ResetPosition(List<Transform> list)
    {
        int x = 0, y = 0;
        foreach (Transform t in list)
        {
            float depth = t.localPosition.z;
            // CellSnap is laid out here like Horizontal and animateSmoothly is ignored, so
            // children jump to their cells, whereas NGUI snaps each child to its nearest cell for
            // CellSnap and springs children into place when animating.
            t.localPosition = arrangement == Arrangement.Vertical
                ? new Vector3(cellWidth * y, -cellHeight * x, depth)
                : new Vector3(cellWidth * x, -cellHeight * y, depth);
            if (++x >= maxPerLine && maxPerLine > 0)
            {
                x = 0;
                ++y;
            }
        }
    }

    /// <summary>Moves the grid so that its laid-out cells lie within the panel's clip region.</summary>
    public void ConstrainWithinPanel()
    {
        if (mPanel == null || mPanel.clipping == UIDrawCall.Clipping.None) return;
        List<Transform> list = GetChildList();
        if (list.Count == 0) return;
        float minX = float.MaxValue, maxX = float.MinValue, minY = float.MaxValue, maxY = float.MinValue;
        foreach (Transform t in list)
        {
            Vector3 p = mPanel.transform.InverseTransformPoint(t.position);
            minX = Mathf.Min(minX, p.x - cellWidth * 0.5f); maxX = Mathf.Max(maxX, p.x + cellWidth * 0.5f);
            minY = Mathf.Min(minY, p.y - cellHeight * 0.5f); maxY = Mathf.Max(maxY, p.y + cellHeight * 0.5f);
        }
        Vector4 clip = mPanel.baseClipRegion;
        float dx = 0f, dy = 0f;
        if (minX < clip.x - clip.z * 0.5f) dx = clip.x - clip.z * 0.5f - minX;
        else if (maxX > clip.x + clip.z * 0.5f) dx = clip.x + clip.z * 0.5f - maxX;
        if (maxY > clip.y + clip.w * 0.5f) dy = clip.y + clip.w * 0.5f - maxY;
        else if (minY < clip.y - clip.w * 0.5f) dy = clip.y - clip.w * 0.5f - minY;
        transform.localPosition += new Vector3(dx, dy, 0f);
    }
}
