// Stand-in for NGUI's UICamera: the UI event camera and the state of the current touch. There is no pointer here;
// events reach objects as NGUI sends them, as messages (OnClick, OnPress(bool), OnDrag(Vector2) …) sent to the
// object, and these statics say which objects the pointer is over, pressed and selected.
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
    public class MouseOrTouch
    {
        public GameObject last;
        public GameObject current;
        public GameObject pressed;
        public GameObject dragged;
    }

    static readonly List<UICamera> list = new List<UICamera>();

    public static UICamera current;
    public static Camera currentCamera;
    public static GameObject hoveredObject;
    public static GameObject selectedObject;
    /// <summary>The mouse: the touch events come from here.</summary>
    public static MouseOrTouch currentTouch = new MouseOrTouch();

    public static bool isOverUI { get { return currentTouch != null && currentTouch.current != null; } }

    /// <summary>The camera of the first enabled UICamera.</summary>
    public static Camera mainCamera { get { return list.Count > 0 ? list[0].cachedCamera : null; } }

    public Camera cachedCamera { get { return GetComponent<Camera>(); } }

    void OnEnable() { list.Add(this); }

    void OnDisable() { list.Remove(this); }

    internal static IEnumerable<UICamera> all { get { return list; } }
}
