/// <summary>
/// Saved pairing of a building card with its shop slot index.
/// </summary>
[System.Serializable]
public class ObjRandomBuildingCard
{
    public int m_index;
    public ObjBuildingCard m_buildingCard;

    public ObjRandomBuildingCard()
    {
        m_index = 0;
        m_buildingCard = null;
    }
}
