// Stand-in for NGUI's UIButtonColor (tints the widget on its object by state: normal, hover, pressed, disabled),
// UIButton (calls its onClick delegates when clicked while enabled) and UIPlayAnimation (NGUI's play-a-clip-on-click
// component; the game only requires it on its buttons, so it is empty here).
using System.Collections.Generic;
using UnityEngine;

public class UIButtonColor : UIWidgetContainer
{
    public enum State { Normal, Hover, Pressed, Disabled }

    public Color hover = new Color(225f / 255f, 200f / 255f, 150f / 255f, 1f);
    public Color pressed = new Color(183f / 255f, 163f / 255f, 123f / 255f, 1f);
    public Color disabledColor = Color.grey;

    protected State mState = State.Normal;
    protected Color mDefaultColor = Color.white;
    bool mInitDone;

    public State state { get { return mState; } set { SetState(value, false); } }

    public Color defaultColor
    {
        get { Init(); return mDefaultColor; }
        set
        {
            Init();
            mDefaultColor = value;
            if (mState == State.Normal) ApplyColor(value);
        }
    }

    void Init()
    {
        if (mInitDone) return;
        mInitDone = true;
        UIWidget widget = GetComponent<UIWidget>();
        if (widget != null) mDefaultColor = widget.color;
    }

    public virtual void SetState(State state, bool instant)
    {
        Init();
        mState = state;
        switch (state)
        {
            case State.Hover: ApplyColor(hover); break;
            case State.Pressed: ApplyColor(pressed); break;
            case State.Disabled: ApplyColor(disabledColor); break;
            default: ApplyColor(mDefaultColor); break;
        }
    }

    void ApplyColor(Color c)
    {
        UIWidget widget = GetComponent<UIWidget>();
        if (widget != null) widget.color = c;
    }

    protected virtual void OnPress(bool isPressed)
    {
        if (!enabled || mState == State.Disabled) return;
        SetState(isPressed ? State.Pressed : State.Normal, false);
    }
}

public class UIButton : UIButtonColor
{
    static UIButton current;

    public List<EventDelegate> onClick = new List<EventDelegate>();

    /// <summary>Enabled with its collider (if any) enabled; setting it turns the collider and the Disabled look on or off.</summary>
    public bool isEnabled
    {
        get
        {
            if (!enabled) return false;
            Collider col = GetComponent<Collider>();
            return col == null || col.enabled;
        }
        set
        {
            if (isEnabled == value) return;
            Collider col = GetComponent<Collider>();
            if (col != null) col.enabled = value;
            else enabled = value;
            SetState(value ? State.Normal : State.Disabled, false);
        }
    }

    protected virtual void OnClick()
    {
        if (current != null || !isEnabled) return;
        current = this;
        try { EventDelegate.Execute(onClick); }
        finally { current = null; }
    }
}

public class UIPlayAnimation : MonoBehaviour
{
}
