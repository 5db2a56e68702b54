/// <summary>
/// Requests the diamond-buildings popout for one building series id.
/// </summary>
public class Show_DiamondShop_Args : ShowPopout_HandlerEventArgs
{
    public int m_buildingSeriesId;

    public Show_DiamondShop_Args(int seriesId) : base(EPopoutType.DiamondBuildings)
    {
        m_buildingSeriesId = seriesId;
    }
}
