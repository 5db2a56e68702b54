/*
 * Selection button for the tool that a use-tool action needs. Like the condition button, it copies
 * the chosen texture, colour and object name. That name, parsed as an integer, is the value.
 */
using UnityEngine;

public class UIToolSelectionButton : UISelectionButton
{
    public UITexture m_toolUITexture;
    UITexture m_selectedTool;
    Texture m_noToolTexture; 

    protected override void Awake()
    {
        base.Awake();
        // The starting texture means no tool has been chosen. A pick that uses this same texture
        // would also read as unset.
        m_noToolTexture = m_toolUITexture.mainTexture; 
    }

    public override void SetCurrentSelection(Object arg)
    {
        UnitySingleton<DragDropManager>.Instance.SetCurrentSelectionButton(this);
        UnitySingleton<DragDropManager>.Instance.SetSelectedTool(m_selectedTool);
        UnitySingleton<DragDropManager>.Instance.ShowToolSelectionPanel();
        EnableEffect();  
    }

    public override void SetSelection(Object arg)
    {
        DisableEffect(); 
        m_selectedTool = arg as UITexture;
        m_toolUITexture.mainTexture = m_selectedTool.mainTexture;
        m_toolUITexture.color = m_selectedTool.color;
        m_toolUITexture.gameObject.name = m_selectedTool.gameObject.name;
        m_conditionName = m_selectedTool.gameObject.name;
        UnitySingleton<DragDropManager>.Instance.SetSelectedTool(m_selectedTool);
        UnitySingleton<DragDropManager>.Instance.HideToolSelectionPanel(); 
    }

    public override object GetValue()
    {
        return System.Convert.ToInt32(m_toolUITexture.gameObject.name);    
    }

    public override bool HasNotSet()
    {
        return m_noToolTexture == m_toolUITexture.mainTexture;
    }
}
