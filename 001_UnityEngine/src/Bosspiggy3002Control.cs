/// <summary>
/// The boss of the code-puzzle levels (Bosspiggy3002). A boss tile's hp holds the hit types it takes as bit flags;
/// each needs a tile of that kind on the map.
/// </summary>
public class Bosspiggy3002Control
{
    [System.Flags]
    public enum HitType
    {
        Foot = 1,
        Log = 2,
        Cloud = 4,
    }
}
