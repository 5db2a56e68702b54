/*
 * Displays one ItemData as icon, name and count, filled either from a list through SetData_Inherit
 * or directly through SetData. When m_useCustomColor is set, the count text gets the font, outline
 * and shadow settings configured for the item's type. SetUIGray swaps a gray material onto the
 * icon and count.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UIItem : UIPrefab
{   
    /// <summary>
    /// Keeps Unity from serializing the runtime data with the prefab.
    /// </summary>
    [NonSerialized]
    public ItemData m_data;
    public Image m_icon;
    public Text m_count;
    public Text m_name;
    public Material m_gray;
    public Outline m_outline;
    public Shadow m_shadow;
    public bool m_useCustomColor;
    public UIItemTextColorData m_goldColor;
    public UIItemTextColorData m_diamondColor;
    public UIItemTextColorData m_expColor;
    public UIItemTextColorData m_resourcesColor;

    protected override void SetData_Inherit(IList datas, int index)
    {
        SetData((ItemData)datas[index]);
    }

    public void SetUIGray(bool isGray)
    {
        // A null material makes the graphic fall back to its default UI material.
        m_icon.material = isGray ? m_gray : null;
        m_count.material = isGray ? m_gray : null;
    }

    public void UpdateCount(ItemData sellInfo)
    {
        TT2Helper.SetText(m_count, sellInfo.m_count);
    }

    public void SetData(ItemData data)
    {
        if (data != null)
        {
            // Holds a new ItemData built from the argument rather than the caller's instance; a
            // null argument leaves the item unchanged.
            m_data = new ItemData(data);
            TT2Helper.LoadSprite(m_icon, m_data.m_icon, m_data.m_iconAtlas);
            TT2Helper.SetText(m_name, m_data.m_name);
            // Fractional counts round up, so 2.1 shows as 3.
            TT2Helper.SetText(m_count, Math.Ceiling(m_data.m_count));
            if (m_useCustomColor)
            {
                // When not assigned in the inspector, the effects are looked up on the count text,
                // and ChangeFontColor skips any still missing.
                if(m_outline == null)
                {
                    m_outline = m_count.GetComponent<Outline>();
                }
                if (m_shadow == null)
                {
                    m_shadow = m_count.GetComponent<Shadow>();
                }
                // Item types outside these four keep the text's existing color.
                switch (TT2Helper.GetItemIdType(m_data.m_id))
                {
                    case EItemId.gold: ChangeFontColor(m_count, m_goldColor); break;
                    case EItemId.crystal: ChangeFontColor(m_count, m_diamondColor); break;
                    case EItemId.exp: ChangeFontColor(m_count, m_expColor); break;
                    case EItemId.bag: ChangeFontColor(m_count, m_resourcesColor); break;
                }
            }
        }
    }

    /// <summary>
    /// Effect colors are only written when that effect is enabled for the item type.
    /// </summary>
    private void ChangeFontColor(Text text , UIItemTextColorData data)
    {
        text.color = data.m_fontColor;
        if (m_outline)
        {
            m_outline.enabled = data.m_useOutline;
            if (data.m_useOutline)
            {
                m_outline.effectColor = data.m_outlineColor;
            }
        }
        if (m_shadow)
        {
            m_shadow.enabled = data.m_useShadow;
            if (data.m_useShadow)
            {
                m_shadow.effectColor = data.m_shadowColor;
            }
        }
    }
}
