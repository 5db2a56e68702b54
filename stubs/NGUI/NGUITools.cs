// Stand-in for NGUI's helper classes NGUITools (children, parents, colliders, depth) and NGUIMath (moving a rect).
using System.Collections.Generic;
using UnityEngine;

public static class NGUITools
{
    /// <summary>A copy of prefab (a new empty object if none) as a child of parent, at its origin, on its layer.</summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab, int layer = -1)
    {
        GameObject go = prefab != null ? Object.Instantiate(prefab) : new GameObject();
        if (parent != null)
        {
            Transform t = go.transform;
            t.parent = parent.transform;
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
            go.layer = layer >= 0 ? layer : parent.layer;
        }
        return go;
    }

    /// <summary>Takes the children off t and destroys them (plain static: the game has its own extension of that name).</summary>
    public static void DestroyChildren(Transform t)
    {
        for (int i = t.childCount; i > 0; --i) Destroy(t.GetChild(i - 1).gameObject);
    }

    /// <summary>Destroys the object; it leaves its parent and goes inactive at once.</summary>
    static void Destroy(Object obj)
    {
        if (!obj) return;
        GameObject go = obj as GameObject ?? (obj as Transform)?.gameObject;
        if (go != null)
        {
            go.SetActive(false);
            go.transform.parent = null;
            Object.Destroy(go);
        }
        else Object.Destroy(obj);
    }

    /// <summary>The first T on the object or above it (inactive ones too).</summary>
    public static T FindInParents<T>(GameObject go) where T : Component
    {
        for (Transform t = go != null ? go.transform : null; t != null; t = t.parent)
        {
            T comp = t.GetComponent<T>();
            if (comp != null) return comp;
        }
        return null;
    }

    public static T FindInParents<T>(Transform trans) where T : Component
    {
        return FindInParents<T>(trans != null ? trans.gameObject : null);
    }

    /// <summary>A box collider over the object's widget (its rectangle, no depth), added if it has none.</summary>
    public static BoxCollider AddWidgetCollider(GameObject go)
    {
        if (go == null) return null;
        BoxCollider box = go.GetComponent<BoxCollider>();
        if (box == null) box = go.AddComponent<BoxCollider>();
        UIWidget w = go.GetComponent<UIWidget>();
        if (w != null)
        {
            box.center = Vector3.zero;
            box.size = new Vector3(w.width, w.height, 0f);
        }
        return box;
    }

    /// <summary>The camera of a UICamera that draws that layer.</summary>
    public static Camera FindCameraForLayer(int layer)
    {
        int mask = 1 << layer;
        foreach (UICamera uc in UICamera.all)
        {
            Camera cam = uc.cachedCamera;
            if (cam != null && (cam.cullingMask & mask) != 0) return cam;
        }
        return null;
    }

    /// <summary>Adds adjustment to the depth of the panels under go (or, without panels, of its widgets).</summary>
    public static int AdjustDepth(GameObject go, int adjustment)
    {
        if (go == null) return 0;
        UIPanel[] panels = go.GetComponentsInChildren<UIPanel>(true);
        if (panels.Length > 0)
        {
            foreach (UIPanel p in panels) p.depth += adjustment;
            return 1;
        }
        foreach (UIWidget w in go.GetComponentsInChildren<UIWidget>(true)) w.depth += adjustment;
        return 2;
    }

    public static bool GetActive(Behaviour mb) { return mb && mb.enabled && mb.gameObject.activeInHierarchy; }

    public static bool GetActive(GameObject go) { return go && go.activeInHierarchy; }
}

public static class NGUIMath
{
    /// <summary>Moves the rect by whole units, and its anchors with it.</summary>
    public static void MoveRect(UIRect rect, float x, float y)
    {
        int ix = Mathf.FloorToInt(x + 0.5f);
        int iy = Mathf.FloorToInt(y + 0.5f);
        rect.cachedTransform.localPosition += new Vector3(ix, iy, 0f);
        if (rect.leftAnchor.target) rect.leftAnchor.absolute += ix;
        if (rect.rightAnchor.target) rect.rightAnchor.absolute += ix;
        if (rect.bottomAnchor.target) rect.bottomAnchor.absolute += iy;
        if (rect.topAnchor.target) rect.topAnchor.absolute += iy;
        if (rect.isAnchored) rect.UpdateAnchors();
    }
}
