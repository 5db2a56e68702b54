/// <summary>
/// Maps the next level's rows and columns to a mine count; returns zero for any input.
/// </summary>
public class BattleFormula
{
    public static int NextLevelMineCount(int nextLevelRow, int nextLevelColumn)
    {
        return 0;
    }
}
