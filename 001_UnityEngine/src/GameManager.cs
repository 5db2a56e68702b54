/// <summary>
/// The client's state as the login scene's debug counter sets it (UILoginScene).
/// </summary>
public class GameManager : Singleton<GameManager>
{
    public EClientState ClientState { get; set; }
}

public enum EClientState
{
    None,
}
