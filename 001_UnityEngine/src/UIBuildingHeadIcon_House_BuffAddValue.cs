/*
 * Floating label pinned to a 3D position that shows an icon and a signed value, then plays its
 * animation. Negative values keep their own minus sign and others get a plus, so 5 shows as +5 and
 * 0 as +0.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIBuildingHeadIcon_House_BuffAddValue : UIFollow3DBase
{
    public Image m_icon;
    public Text m_value;

    public Animation m_anim;
    public AnimationClip m_clip;

    public void Init(Vector3 pos, TT2Helper.PrefabIcon iconData, int value)
    {
        Set3DPosition(pos);
        TT2Helper.LoadSprite(m_icon, iconData.m_iconName, iconData.m_iconAtlas);
        if (m_value)
        {
            string valueString = string.Empty;
            if (value < 0)
            {
                valueString = value.ToString();
            }
            else
            {
                valueString = string.Format("+{0}", value);
            }
            TT2Helper.SetText(m_value, valueString);
        }
        TT2Helper.PlayAnim(m_anim, m_clip, true, false);
    }
}
