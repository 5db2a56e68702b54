/*
 * Selection button for a condition picked from a texture panel. SetCurrentSelection registers the
 * button with DragDropManager, passes its previous pick and opens the panel. SetSelection copies
 * the chosen texture and colour and takes the chosen object's name as the value.
 */
using UnityEngine;

public class UIConditionSelectionButton : UISelectionButton
{
    public UITexture m_conditionUITexture;
    UITexture m_selectedCondition;
    Texture m_noConditionTexture;

    protected override void Awake()
    {
        base.Awake();
        // The texture shown before any pick marks the unset state that HasNotSet checks.
        m_noConditionTexture = m_conditionUITexture.mainTexture; 
    }

    public override void SetCurrentSelection(Object arg)
    {
        UnitySingleton<DragDropManager>.Instance.SetCurrentSelectionButton(this);
        UnitySingleton<DragDropManager>.Instance.SetSelectedCondition(m_selectedCondition);
        UnitySingleton<DragDropManager>.Instance.ShowConditionSelectionPanel();
        EnableEffect(); 
    }

    public override void SetSelection(Object arg)
    {
        DisableEffect(); 
        m_selectedCondition = arg as UITexture;
        m_conditionUITexture.mainTexture = m_selectedCondition.mainTexture;
        m_conditionUITexture.color = m_selectedCondition.color;
        m_conditionName = m_selectedCondition.gameObject.name;
        m_conditionUITexture.gameObject.name = m_conditionName;
        UnitySingleton<DragDropManager>.Instance.SetSelectedCondition(m_selectedCondition);
        UnitySingleton<DragDropManager>.Instance.HideConditionSelectionPanel();
    }

    public override object GetValue()
    {
        // The value is the chosen object's name parsed as an integer, so a name that is not an
        // integer makes Convert.ToInt32 throw.
        return System.Convert.ToInt32(m_conditionUITexture.gameObject.name);
    }

    public override bool HasNotSet()
    {
        return m_noConditionTexture == m_conditionUITexture.mainTexture; 
    }
}
