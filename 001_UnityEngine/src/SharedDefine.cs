/// <summary>
/// The states of a battle (its state machine keys states by these).
/// </summary>
public enum BattleStateID
{
    None,
    Ready,
    Playing,
    Pause,
    Balance,
    End,
    Failed,
}

/// <summary>
/// Layers (Unity layer numbers; the user layers start at 8) that objects are put on so a camera can pick them.
/// </summary>
public enum EGameObjectLayer
{
    EGameObjectLayer_Player = 8,
    EGameObjectLayer_Shadow = 9,
}

/// <summary>
/// Layers that a camera of its own draws, such as the exhibition stage of the shop.
/// </summary>
public enum ECameraLayer
{
    ECameraLayer_Exhibition = 10,
}
