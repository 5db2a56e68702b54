/*
 * Reward cell for the briefcase popup. Binding an ItemData hides the reveal object and shows
 * either the building-card view or the plain item view (icon, name, count).
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UIBriefcaseReawrd : UIPrefab
{
    public GameObject m_hideObj;
    public Animation m_showAnim;
    public AnimationClip m_biggerAnimClip;
    public AnimationClip m_floatingAnimClip;
    [NonSerialized]
    public ItemData m_itemData;
    public GameObject m_itemObj;
    public Image m_icon;
    public Text m_name;
    public Text m_count;
    public GameObject m_buildingCardObj;
    public UIBuildingIconItem m_buildingIcon;

    protected override void SetData_Inherit(System.Collections.IList datas, int index)
    {
        // m_hideObj starts hidden; the briefcase popup turns it on when this cell is revealed.
        TT2Helper.SetGameObjectActive(m_hideObj, false);
        m_itemData = (ItemData)datas[index];
        TT2Helper.SetGameObjectActive(m_itemObj, m_itemData.m_type != EItemType.BuildingCard);
        TT2Helper.SetGameObjectActive(m_buildingCardObj, m_itemData.m_type == EItemType.BuildingCard);
        switch (m_itemData.m_type)
        {
            case EItemType.BuildingCard:
                {
                    // The card's building is found by scanning the building skill table for the
                    // first entry whose upgrade card id equals the item id. With no match, the
                    // building icon is left unchanged.
                    foreach (var data in DICT_BUILDING_SKILL.Para)
                    {
                        if (data.Value.UPGRADE_CARD_ID == m_itemData.m_id)
                        {
                            m_buildingIcon.SetData(data.Key);
                            break;
                        }
                    }
                }
                break;
            default:
                {
                    TT2Helper.LoadSprite(m_icon, m_itemData.m_icon, m_itemData.m_iconAtlas);
                    TT2Helper.SetText(m_name, m_itemData.m_name);
                    TT2Helper.SetText(m_count, m_itemData.m_count);
                }
                break;
        }
    }
}
