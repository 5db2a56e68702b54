    /// <summary>
    /// Holds one random building card; it derives from no event base class.
    /// </summary>
    public class Shop_NewBuilding_HandlerArgs
    {
    public ObjRandomBuildingCard m_randomCard;

    public Shop_NewBuilding_HandlerArgs(ObjRandomBuildingCard randomCard)
    {
        m_randomCard = randomCard;
    }
}
