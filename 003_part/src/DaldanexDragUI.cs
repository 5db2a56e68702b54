/*
 * An NGUI drag-drop item that, during a drag, shows a copy of m_dragPrefab parented under its own
 * transform and destroys that copy when the drag ends, logging the hovered object and release
 * surface along the way.
 */
using UnityEngine;

/// <summary>
/// 伪拖拽ngui item
/// </summary>
public class DaldanexDragUI : UIDragDropItem 
{
    public GameObject m_dragPrefab;

    GameObject m_self
    {
        get
        {
            return gameObject;
        }
    }

    protected override void OnDragDropMove(Vector2 delta)
    {
        base.OnDragDropMove(delta);
        // The copy is made on the first move of a drag only; later moves reuse it.
        if (m_copyPrefab == null)
        {
            m_copyPrefab = GameObject.Instantiate(m_dragPrefab);
            m_copyPrefab.transform.SetParent(mTrans);
            m_copyPrefab.transform.localPosition = Vector3.one;

            // The copy's collider is destroyed so it takes no part in collision hits while
            // following the drag.
            Collider col = m_copyPrefab.GetComponent<Collider>();
            if (col != null)
            {
                Destroy(col);
            }
        }

        if (UICamera.hoveredObject != null)
        {
            Debugger.LogError("OnDrag:{0}", UICamera.hoveredObject.name);
        }
    }

    protected override void OnDragDropRelease(GameObject surface)
    {
        base.OnDragDropRelease(surface);
        if (surface != null)
        {
            Debugger.LogError("OnDragEnd:{0}", surface.name);
        }
    }

    protected override void OnDragDropEnd()
    {
        base.OnDragDropEnd();
        // Unity's overloaded null check treats the destroyed copy as null, so the next drag
        // creates a fresh one.
        if (m_copyPrefab != null)
        {
            Destroy(m_copyPrefab);
        }
    }

    private GameObject m_copyPrefab;
}
