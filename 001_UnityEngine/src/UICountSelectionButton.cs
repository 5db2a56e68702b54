/*
 * Selection button whose value is a number picked from a count panel and shown as the label text.
 */
using UnityEngine;

public class UICountSelectionButton : UISelectionButton
{
    public DaldanexLabel m_countLabel;
    GameObject m_selectedCountObj;

    public override void SetCurrentSelection(Object arg)
    {
        UnitySingleton<DragDropManager>.Instance.SetCurrentSelectionButton(this);
        UnitySingleton<DragDropManager>.Instance.SetSelectedCount(m_selectedCountObj);
        UnitySingleton<DragDropManager>.Instance.ShowCountSelectionPanel();
        EnableEffect();   
    }

    /// <summary>
    /// The picked object's name becomes both the label and the value, so a pick named 0 reads as
    /// unset.
    /// </summary>
    public override void SetSelection(Object arg)
    {
        DisableEffect();
        m_conditionName = arg.name;
        m_countLabel.Text = arg.name;
        m_selectedCountObj = arg as GameObject;
        UnitySingleton<DragDropManager>.Instance.SetSelectedCount(m_selectedCountObj);
        UnitySingleton<DragDropManager>.Instance.HideCountSelectionPanel(); 
    }

    public override object GetValue()
    {
        // Parses the label text, so the label must hold an integer.
        return System.Convert.ToInt32(m_countLabel.Text);
    }

    public override bool HasNotSet()
    {
        return m_countLabel.Text == "0"; 
    }
}
