// Stand-in for NGUI's UIToggle (an on/off value; in a group only one is on; its activeSprite shows while on; a click
// switches it; onChange is called on each change, with UIToggle.current set) and UIToggledObjects (turns its lists
// of objects on or off with the toggle on the same object).
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : UIWidgetContainer
{
    static readonly List<UIToggle> list = new List<UIToggle>();

    internal static UIToggle current;

    public int group = 0;
    public UIWidget activeSprite;
    public bool startsActive = false;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    bool mIsActive = true;
    bool mStarted = false;

    public bool value
    {
        get { return mStarted ? mIsActive : startsActive; }
        set
        {
            if (!mStarted) startsActive = value;
            else if (group == 0 || value) Set(value, true);
        }
    }

    void OnEnable() { list.Add(this); }

    void OnDisable() { list.Remove(this); }

    void Start()
    {
        if (mStarted) return;
        mIsActive = !startsActive;
        mStarted = true;
        Set(startsActive, true);
    }

    void OnClick()
    {
        if (enabled) value = !value;
    }

    void Set(bool state, bool notify)
    {
        if (!mStarted)
        {
            mIsActive = state;
            startsActive = state;
            if (activeSprite != null) activeSprite.alpha = state ? 1f : 0f;
            return;
        }
        if (mIsActive == state) return;
        if (group != 0 && state)
        {
            foreach (UIToggle other in list.ToArray())
                if (other != this && other.group == group) other.Set(false, true);
        }
        mIsActive = state;
        if (activeSprite != null) activeSprite.alpha = state ? 1f : 0f;
        if (notify && current == null)
        {
            current = this;
            try { EventDelegate.Execute(onChange); }
            finally { current = null; }
        }
    }
}

public class UIToggledObjects : MonoBehaviour
{
    public List<GameObject> activate;
    public List<GameObject> deactivate;

    void Awake()
    {
        UIToggle toggle = GetComponent<UIToggle>();
        if (toggle != null) EventDelegate.Add(toggle.onChange, Toggle);
    }

    public void Toggle()
    {
        if (!enabled || UIToggle.current == null) return;
        bool val = UIToggle.current.value;
        if (activate != null) foreach (GameObject go in activate) if (go != null) go.SetActive(val);
        if (deactivate != null) foreach (GameObject go in deactivate) if (go != null) go.SetActive(!val);
    }
}
