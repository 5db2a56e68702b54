/*
 * Holds one upgraded-skill row (icon, atlas, skill name, current value text and increase text) and
 * binds it to a grid cell that fills its icon and three labels from that row.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuildingLevelUpPropertyData
{
    public EIconType m_icon;
    public EAtlasType m_atlas;
    public string m_skillName;
    public string m_nowValue;
    public string m_addValue;
    public BuildingLevelUpPropertyData(EIconType icon, EAtlasType atlas,string skillName, string nowValue,string addValue)
    {
        m_icon = icon;
        m_atlas = atlas;
        m_nowValue = nowValue;
        m_addValue = addValue;
        m_skillName = skillName;
    }
}
public class BuildingLevelUpProperty : UIPrefab
{
    public Image m_icon;
    public Text m_skillNameTx;
    public Text m_nowValueTx;
    public Text m_addValueTx;

    protected override void SetData_Inherit(System.Collections.IList datas, int index)
    {
        // The row is taken by index from the list given to the grid. Each entry must be a
        // BuildingLevelUpPropertyData, because any other type makes the cast yield null.
        var data = datas[index] as BuildingLevelUpPropertyData;
        TT2Helper.LoadSprite(m_icon, data.m_icon, data.m_atlas);
        TT2Helper.SetText(m_nowValueTx, data.m_nowValue);
        TT2Helper.SetText(m_addValueTx, data.m_addValue);
        TT2Helper.SetText(m_skillNameTx, data.m_skillName);
    }
}
