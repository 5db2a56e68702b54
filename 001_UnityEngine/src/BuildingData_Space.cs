/// <summary>
/// Building data for an empty cell, created with prefab id 0.
/// </summary>
public class BuildingData_Space : BuildingData_Base
{
    public BuildingData_Space(CellPosition pos) : base(pos, 0)
    {
    }
}
