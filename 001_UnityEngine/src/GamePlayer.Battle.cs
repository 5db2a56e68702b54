/// <summary>
/// The minesweeper's view of the player: the record is the program's own (GameSaver.Recoder), with
/// the id and name it holds.
/// </summary>
public partial class GamePlayer
{
    public string PlayerID
    {
        get { return PlayerObj.PlayerID.ToString(); }
    }

    public string PlayerName
    {
        get { return PlayerObj.PlayerName; }
    }

    public ObjPlayer PlayerObj
    {
        get { return Singleton<GameSaver>.Instance.Recoder; }
    }

    /// <summary>
    /// The endless mode's milestone.
    /// </summary>
    public ObjMilestone Milestone
    {
        get { return PlayerObj.BattleObj.UnlimitMilestone; }
    }

    public int HighScoreInNormalBattle
    {
        get { return PlayerObj.BattleObj.UnlimitBestScore; }
    }

    public void UpdateItem(int id, int count, string reason)
    {
        PlayerObj.UpdateItem(id, count);
        UnitySingleton<GameDataManager>.Instance.GameItemReceived(id.ToString(), count, reason);
    }

    public void UpdateSignRecord(int signedDay, int lastSignTime)
    {
        PlayerObj.Sign.Update(signedDay, lastSignTime);
    }
}
