/// <summary>
/// Where the prefab of each town effect lies under Resources: the floor bases in Prefabs/Floor, the
/// effects in Prefabs/Fx, each file named after its EFxType.
/// </summary>
public static class FxPath
{
    public const string m_fxFolder = "Prefabs/Fx/";
    public const string m_floorFolder = "Prefabs/Floor/";

    public static string GetFxPath(EFxType fxType)
    {
        switch (fxType)
        {
            case EFxType.None:
                return string.Empty;
            case EFxType.base_floor:
            case EFxType.base1:
                return m_floorFolder + fxType;
            default:
                return m_fxFolder + fxType;
        }
    }
}
