/*
 * A grid cell for one skill stat row. It sets the name text, loads the icon sprite from the row's
 * icon and atlas, and sets the value text from a UISkillOpenItemData.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class UISkillOpenItem : UIPrefab
{
    public Text m_name;
    public Image m_icon;
    public Text m_value;

    protected override void SetData_Inherit(IList datas, int index)
    {
        UISkillOpenItemData data = datas[index] as UISkillOpenItemData;
        TT2Helper.SetText(m_name, data.m_name);
        TT2Helper.LoadSprite(m_icon, data.m_icon, data.m_atlas);
        TT2Helper.SetText(m_value, data.m_value);
    }
}
