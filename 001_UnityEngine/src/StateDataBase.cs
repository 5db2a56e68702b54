/// <summary>
/// Empty base type for the data a state machine shares with its states and their conditions.
/// </summary>
public class StateDataBase
{
}
