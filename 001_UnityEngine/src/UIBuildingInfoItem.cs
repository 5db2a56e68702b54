/*
 * A building-info row made of a text and an optional icon. Both SetData overloads load the icon
 * only when an atlas and an icon are both given, either as enum values that are not None or as
 * non-empty strings. UIClickHideSelf deactivates its own object on any pointer click.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIBuildingInfoItem : UIPrefab
{
    public Image m_icon;
    public Text m_txt;

    public void SetData(string txt, EAtlasType atlas, EIconType icon = EIconType.None)
    {
        if (atlas != EAtlasType.None && icon != EIconType.None)
        {
            TT2Helper.LoadSprite(m_icon, icon, atlas);
        }
        TT2Helper.SetText(m_txt, txt);
    }

    public void SetData(string txt, string atlas = "", string icon = "")
    {
        TT2Helper.SetText(m_txt, txt);
        if (!string.IsNullOrEmpty(atlas) && !string.IsNullOrEmpty(icon))
        {
            TT2Helper.LoadSprite(m_icon, icon, atlas);
        }
    }
}

public class UIClickHideSelf : MonoBehaviour, UnityEngine.EventSystems.IPointerClickHandler
{
    public void OnPointerClick(UnityEngine.EventSystems.PointerEventData eventData)
    {
        TT2Helper.SetGameObjectActive(gameObject, false);
    }
}
