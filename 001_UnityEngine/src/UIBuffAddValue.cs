/*
 * Places a buff value label over a cell's local position and shows the value with the icon looked
 * up for the buff ID.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIBuffAddValue : UIFollow3DBase
{
    public Text m_valueTx;
    public Image m_buffIcon;

    public void SetData(CellPosition pos, int value, int buffId)
    {
        // set position
        Set3DPosition(pos.m_localPosition);
        TT2Helper.SetText(m_valueTx, value);
        TT2Helper.PrefabIcon prefabIcon = TT2Helper.GetPrefabIcon(buffId);
        TT2Helper.LoadSprite(m_buffIcon, prefabIcon.m_iconName, prefabIcon.m_iconAtlas);
    }
}
