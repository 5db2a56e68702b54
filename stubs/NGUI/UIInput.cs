// Stand-in for NGUI's UIInput: a text field's value (typed or set); each change calls onChange (with UIInput.current
// set). defaultText is what the empty field shows.
using System.Collections.Generic;
using UnityEngine;

public class UIInput : MonoBehaviour
{
    static UIInput current;

    public List<EventDelegate> onChange = new List<EventDelegate>();

    string mValue = "";
    string mDefaultText = "";

    public string defaultText { get { return mDefaultText; } set { mDefaultText = value ?? ""; } }

    /// <summary>The older name of value.</summary>
    public string text { get { return value; } set { this.value = value; } }

    public string value
    {
        get { return mValue; }
        set
        {
            if (value == null) value = "";
            if (mValue == value) return;
            mValue = value;
            if (current == null)
            {
                current = this;
                try { EventDelegate.Execute(onChange); }
                finally { current = null; }
            }
        }
    }
}
