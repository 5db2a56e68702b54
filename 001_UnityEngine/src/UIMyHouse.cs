/*
 * PeopleWorkData describes a workplace: type, name, prefab id and headcount; its constructor sets
 * only type and name, leaving the id and count at zero. UIHouse_PeopleWork, filled by list index
 * through UIPrefab.SetData, shows the name, the prefab's icon when it has one, and the headcount
 * with a 人 suffix.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class PeopleWorkData
{
    public EPeopleWorkPlaceType m_type;
    public string m_place;
    public int m_prefabId;
    public int m_count;
    public PeopleWorkData(EPeopleWorkPlaceType type, string place)
    {
        m_type = type;
        m_place = place;
    }
}
public class UIHouse_PeopleWork : UIPrefab
{
    PeopleWorkData m_data;
    public Text m_placeName;
    public Image m_placeIcon;
    public Text m_count;
    protected override void SetData_Inherit(IList datas, int index)
    {
        m_data = (PeopleWorkData)datas[index];
        TT2Helper.SetText(this.m_placeName, m_data.m_place);
        if (m_placeIcon)
        {
            var prefabIconInfo = TT2Helper.GetPrefabIcon(m_data.m_prefabId);
            // An empty icon name skips the load, so the image keeps whatever sprite it had.
            if (string.IsNullOrEmpty(prefabIconInfo.m_iconName) == false)
            {
                TT2Helper.LoadSprite(m_placeIcon, prefabIconInfo.m_iconName,prefabIconInfo.m_iconAtlas);
            }
        }
        TT2Helper.SetText(this.m_count, "{0}人", m_data.m_count);
    }
}
