// Stand-in for NGUI's UIPopupList: a list of items and the chosen one (value); each change calls onChange (with
// UIPopupList.current set).
using System.Collections.Generic;
using UnityEngine;

public class UIPopupList : UIWidgetContainer
{
    public static UIPopupList current;

    List<string> items = new List<string>();
    public List<EventDelegate> onChange = new List<EventDelegate>();

    string mSelectedItem;

    public string value
    {
        get { return mSelectedItem; }
        set
        {
            if (mSelectedItem == value) return;
            mSelectedItem = value;
            if (current == null)
            {
                current = this;
                try { EventDelegate.Execute(onChange); }
                finally { current = null; }
            }
        }
    }

    public void AddItem(string text) { items.Add(text); }

    public void Clear() { items.Clear(); }
}
