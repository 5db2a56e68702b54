/// <summary>
/// Plain data for one property row: icon, name, and the integer values before and after a change,
/// read by UIBuildingProperty.
/// </summary>
public class UIBuildingPropertyData {
    public TT2Helper.PrefabIcon m_iconData;
    public string m_name;
    public int m_preValue;
    public int m_nextValue;

    public UIBuildingPropertyData(TT2Helper.PrefabIcon icon, string name, int preValue, int nextValue)
    {
        m_iconData = icon;
        m_name = name;
        m_preValue = preValue;
        m_nextValue = nextValue;
    }
}
