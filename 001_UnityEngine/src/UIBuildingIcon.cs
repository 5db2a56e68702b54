/*
 * Fills a building display from a building id: name, level, and the prefab icon on both a UI Image
 * and a SpriteRenderer, plus the skill icon when that slot is assigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIBuildingIcon : MonoBehaviour
{
    public Text m_name;
    public Text m_lv;
    public Image m_icon;
    public Image m_skillIcon;
    public SpriteRenderer m_iconSprite;

    public void SetData(int buildingId)
    {
        if (m_skillIcon)
        {
            BUILDING_SKILL_DATA item;
            SKILL_DATA skillData;
            // The skill icon is set only when the building has a skill entry whose skill exists;
            // otherwise the previous sprite stays.
            if (DICT_BUILDING_SKILL.Para.TryGetValue(buildingId, out item) && DICT_SKILL.Para.TryGetValue(item.SKILL_ID, out skillData))
            {
                TT2Helper.LoadSprite(m_skillIcon, skillData.ICON, skillData.ATLAS);
            }
        }
        TT2Helper.SetText(m_name, TT2Helper.GetPrefabName(buildingId));
        TT2Helper.SetText(m_lv, TT2Helper.GetBuildingLevel(buildingId));
        var prefabIcon = TT2Helper.GetPrefabIcon(buildingId);
        TT2Helper.LoadSprite(m_icon, prefabIcon.m_iconName, prefabIcon.m_iconAtlas);
        TT2Helper.LoadSprite(m_iconSprite, prefabIcon.m_iconName, prefabIcon.m_iconAtlas);
    }
}
