using System;

/// <summary>
/// Client-side mode codes; the values 1 to 3 line up with csproto.CSGameType.
/// </summary>
[Serializable]
public enum GameType
{
	/// <summary>
	/// 无尽模式
	/// </summary>
	Unlimit = 1, 
	/// <summary>
	/// 章节模式
	/// </summary>
	NormalLevel = 2,
    /// <summary>
    /// 瓶颈模式
    /// </summary>
    DifficultLevel = 3,
    // mines: the names the battle files use
    NoTimeLimit = Unlimit,
    Normal = NormalLevel,
    Level = NormalLevel,
    GAME_NORMAL = NormalLevel,
    Difficulty = DifficultLevel,
    Difficult = DifficultLevel,
    GAME_DIFFICULTY = DifficultLevel,
}
