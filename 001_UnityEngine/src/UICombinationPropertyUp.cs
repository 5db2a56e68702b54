/*
 * Text row for one combination property increase: shows the string at the given index, or null for
 * non-string entries.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UICombinationPropertyUp : UIPrefab
{
    public Text m_propertyDesc;

    protected override void SetData_Inherit(IList datas, int index)
    {
        string desc = datas[index] as string;
        TT2Helper.SetText(m_propertyDesc, desc);
    }
}
