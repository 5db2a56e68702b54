// Stand-in for NGUI's UIDragDropItem (an object dragged with the pointer and dropped into a UIDragDropContainer,
// which takes it as a child; its hooks are virtual for the game's drag items) and UIDragDropContainer. The drag
// comes as NGUI sends it, as messages: OnPress(bool), OnDragStart, OnDrag(Vector2), OnDragEnd.
using UnityEngine;

public class UIDragDropItem : MonoBehaviour
{
    protected Transform mTrans;
    protected Transform mParent;
    protected Collider mCollider;
    protected UIButton mButton;
    protected UIGrid mGrid;
    protected UIDragScrollView mDragScrollView;
    protected bool mPressed = false;
    protected bool mDragging = false;
    protected UICamera.MouseOrTouch mTouch;

    protected virtual void Awake()
    {
        mTrans = transform;
        mCollider = GetComponent<Collider>();
    }

    protected virtual void OnDisable()
    {
        if (mDragging) StopDragging(UICamera.hoveredObject);
    }

    protected virtual void Start()
    {
        mButton = GetComponent<UIButton>();
        mDragScrollView = GetComponent<UIDragScrollView>();
    }

    protected virtual void OnPress(bool isPressed)
    {
        mPressed = isPressed;
    }

    protected virtual void OnDragStart()
    {
        if (!enabled || mTouch != null) return;
        if (!mDragging)
        {
            mTouch = UICamera.currentTouch;
            mDragging = true;
            OnDragDropStart();
        }
    }

    protected virtual void OnDrag(Vector2 delta)
    {
        if (!mDragging || !enabled || mTouch != UICamera.currentTouch) return;
        OnDragDropMove(delta);
    }

    protected virtual void OnDragEnd()
    {
        if (!enabled || mTouch != UICamera.currentTouch) return;
        StopDragging(UICamera.hoveredObject);
    }

    protected void StopDragging(GameObject go)
    {
        if (!mDragging) return;
        mDragging = false;
        OnDragDropRelease(go);
    }

    /// <summary>The item leaves its place: its scroll dragging and its button or collider are off while it moves.</summary>
    protected virtual void OnDragDropStart()
    {
        if (mDragScrollView != null) mDragScrollView.enabled = false;
        if (mButton != null) mButton.isEnabled = false;
        else if (mCollider != null) mCollider.enabled = false;
        mParent = mTrans.parent;
        mGrid = NGUITools.FindInParents<UIGrid>(mParent != null ? mParent.gameObject : null);
    }

    protected virtual void OnDragDropMove(Vector2 delta)
    {
        mTrans.localPosition += new Vector3(delta.x, delta.y, 0f);
    }

    /// <summary>Dropped on surface: a container there takes it as its child, otherwise it goes back to its parent.</summary>
    protected virtual void OnDragDropRelease(GameObject surface)
    {
        mTouch = null;
        if (mButton != null) mButton.isEnabled = true;
        else if (mCollider != null) mCollider.enabled = true;

        UIDragDropContainer container = surface ? NGUITools.FindInParents<UIDragDropContainer>(surface) : null;
        if (container != null)
        {
            mTrans.parent = container.reparentTarget != null ? container.reparentTarget : container.transform;
            Vector3 pos = mTrans.localPosition;
            pos.z = 0f;
            mTrans.localPosition = pos;
        }
        else mTrans.parent = mParent;

        mParent = mTrans.parent;
        mGrid = NGUITools.FindInParents<UIGrid>(mParent != null ? mParent.gameObject : null);
        if (mDragScrollView != null) mDragScrollView.enabled = true;
        if (mGrid != null) mGrid.repositionNow = true;
        OnDragDropEnd();
    }

    protected virtual void OnDragDropEnd() { }
}

public class UIDragDropContainer : MonoBehaviour
{
    public Transform reparentTarget;

    protected virtual void Start()
    {
        if (reparentTarget == null) reparentTarget = transform;
    }
}
