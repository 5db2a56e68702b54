// Stand-in for NGUI's UIProgressBar and UISlider: a value from 0 to 1, shown as the fill of the foreground widget;
// each change calls onChange (with UIProgressBar.current set).
using System.Collections.Generic;
using UnityEngine;

public class UIProgressBar : UIWidgetContainer
{
    static UIProgressBar current;

    public List<EventDelegate> onChange = new List<EventDelegate>();

    protected UIWidget mFG;
    protected float mValue = 1f;

    public UIWidget foregroundWidget { get { return mFG; } set { mFG = value; } }

    public float value
    {
        get { return mValue; }
        set
        {
            float val = Mathf.Clamp01(value);
            if (mValue == val) return;
            mValue = val;
            UIBasicSprite sprite = mFG as UIBasicSprite;
            if (sprite != null) sprite.fillAmount = val;
            if (current == null && NGUITools.GetActive(this))
            {
                current = this;
                try { EventDelegate.Execute(onChange); }
                finally { current = null; }
            }
        }
    }
}

public class UISlider : UIProgressBar
{
}
