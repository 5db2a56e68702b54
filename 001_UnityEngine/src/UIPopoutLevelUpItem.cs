/*
 * Grid cell for an unlocked building: shows the building's icon and name.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UIPopoutLevelUpItem : UIPrefab
{
    [NonSerialized]
    private ObjBuildingCard m_item;

    public SpriteRenderer m_spriteIcon;

    public Image m_icon;
    public Text m_name;

    protected override void SetData_Inherit(IList datas, int index)
    {
        // This is a hard cast, so an entry that is not an ObjBuildingCard throws
        // InvalidCastException.
        m_item = (ObjBuildingCard)datas[index];
        TT2Helper.PrefabIcon prefabIcon = TT2Helper.GetPrefabIcon(m_item.m_buildingID);
        TT2Helper.LoadSprite(m_icon, prefabIcon.m_iconName, prefabIcon.m_iconAtlas);

        // The same sprite goes to both the UI Image and the SpriteRenderer.
        TT2Helper.LoadSprite(m_spriteIcon, prefabIcon.m_iconName, prefabIcon.m_iconAtlas);

        TT2Helper.SetText(m_name, TT2Helper.GetPrefabName(m_item.m_buildingID));
    }
}
