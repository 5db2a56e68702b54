/*
 * One row of the building property list: SetData_Inherit takes the UIBuildingPropertyData at the
 * given index and shows its icon, name, and before and after values.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class UIBuildingProperty : UIPrefab
{
    public Image m_icon;
    public Text m_nameTx;
    public Text m_preValue;
    public Text m_nextValue;

    private UIBuildingPropertyData m_data;

    protected override void SetData_Inherit(IList datas, int index)
    {
        // An entry of another type becomes null through the as cast.
        m_data = datas[index] as UIBuildingPropertyData;
        TT2Helper.LoadSprite(m_icon, m_data.m_iconData.m_iconName, m_data.m_iconData.m_iconAtlas);
        TT2Helper.SetText(m_nameTx, m_data.m_name);
        TT2Helper.SetText(m_preValue, m_data.m_preValue);
        TT2Helper.SetText(m_nextValue, m_data.m_nextValue);
    }
}
