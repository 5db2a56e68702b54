/// <summary>
/// Holds one stat row for the skill-start popout: its label, the icon and atlas for loading its
/// sprite, and its preformatted value text.
/// </summary>
public class UISkillOpenItemData
{
    public string m_name;
    public EIconType m_icon;
    public EAtlasType m_atlas;
    public string m_value;

    public UISkillOpenItemData(string name, EIconType icon, EAtlasType atlas, string value)
    {
        m_name = name;
        m_icon = icon;
        m_atlas = atlas;
        m_value = value;
    }
}
