// Stand-in for NGUI's UIPanel (a depth-ordered, optionally clipped area; onClipMove is called in LateUpdate when the
// panel has moved, as a scroll view moves it), UIDrawCall (its clipping kinds) and UIRoot (the UI's design size).
using UnityEngine;

public class UIPanel : UIRect
{
    public delegate void OnClippingMoved(UIPanel panel);

    float mAlpha = 1f;
    int mDepth = 0;
    UIDrawCall.Clipping mClipping = UIDrawCall.Clipping.None;
    Vector4 mClipRange = new Vector4(0f, 0f, 300f, 200f);
    Vector2 mClipOffset = Vector2.zero;
    Vector3 mLastPosition;
    bool mPositionKnown;

    public OnClippingMoved onClipMove;

    public override float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }
    public int depth { get { return mDepth; } set { mDepth = value; } }
    public UIDrawCall.Clipping clipping { get { return mClipping; } set { mClipping = value; } }
    public Vector4 baseClipRegion { get { return mClipRange; } set { mClipRange = value; } }
    /// <summary>Moves the clip region within the panel: a scroll view moves the panel and this the other way, so the
    /// region stays where it is while the content moves.</summary>
    public Vector2 clipOffset { get { return mClipOffset; } set { mClipOffset = value; } }

    /// <summary>The clip region's size (the screen's when the panel does not clip).</summary>
    public float width { get { return mClipping == UIDrawCall.Clipping.None ? Screen.width : mClipRange.z; } }
    public float height { get { return mClipping == UIDrawCall.Clipping.None ? Screen.height : mClipRange.w; } }

    public override Vector2 localSize { get { return new Vector2(width, height); } }

    protected override void SetRect(float left, float bottom, float right, float top)
    {
        Vector3 pos = transform.localPosition;
        mClipRange = new Vector4((left + right) * 0.5f - pos.x - mClipOffset.x, (bottom + top) * 0.5f - pos.y - mClipOffset.y, right - left, top - bottom);
    }

    void LateUpdate()
    {
        Vector3 pos = transform.localPosition;
        bool moved = mPositionKnown && pos != mLastPosition;
        mLastPosition = pos;
        mPositionKnown = true;
        if (moved && onClipMove != null) onClipMove(this);
    }
}

public class UIDrawCall : MonoBehaviour
{
    public enum Clipping { None = 0, TextureMask = 1, SoftClip = 3, ConstrainButDontClip = 4 }

    public int renderQueue;
}

public class UIRoot : MonoBehaviour
{
    public int manualWidth = 1280;
    public int manualHeight = 720;

    public int activeHeight { get { return manualHeight; } }
}
