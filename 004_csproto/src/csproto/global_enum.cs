/*
 * Declares the protobuf-net enums carried in messages: the game mode, a failed or success result,
 * and a rank category. Each ProtoEnum attribute fixes the name and number used for its member.
 */
#pragma warning disable CS1591, CS0612, NUG010, NUG020, DataAnnotationsAttributesPackageVersion
namespace csproto
{

    /// <summary>
    /// Uses the same numbers 1 to 3 as GameType. The GAME_NORMAL and GAME_DIFFICULTY aliases have
    /// no ProtoEnum attribute, but they share 2 and 3, so they serialize as Normal and Difficulty.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"CSGameType")]
    public enum CSGameType
    {

        [global::ProtoBuf.ProtoEnum(Name = @"Unlimit", Value = 1)]
        Unlimit = 1,

        [global::ProtoBuf.ProtoEnum(Name = @"Normal", Value = 2)]
        Normal = 2,

        [global::ProtoBuf.ProtoEnum(Name = @"Difficulty", Value = 3)]
        Difficulty = 3,
        // The spellings of Normal and Difficulty that LevelBattleSys uses.
        GAME_NORMAL = 2, GAME_DIFFICULTY = 3
    }

    [global::ProtoBuf.ProtoContract(Name = @"CSResult")]
    public enum CSResult
    {

        /// <summary>
        /// Failed is 0, so default(CSResult) reads as Failed.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"Failed", Value = 0)]
        Failed = 0,

        [global::ProtoBuf.ProtoEnum(Name = @"Success", Value = 1)]
        Success = 1
    }

    [global::ProtoBuf.ProtoContract(Name = @"RankType")]
    public enum RankType
    {

        [global::ProtoBuf.ProtoEnum(Name = @"GameRecord", Value = 1)]
        GameRecord = 1,

        [global::ProtoBuf.ProtoEnum(Name = @"Score", Value = 2)]
        Score = 2,

        [global::ProtoBuf.ProtoEnum(Name = @"MineCount", Value = 3)]
        MineCount = 3,

        [global::ProtoBuf.ProtoEnum(Name = @"LevelUsedTime", Value = 4)]
        LevelUsedTime = 4,

        [global::ProtoBuf.ProtoEnum(Name = @"LevelBattle", Value = 5)]
        LevelBattle = 5
    }

}

#pragma warning restore CS1591, CS0612, NUG010, NUG020, DataAnnotationsAttributesPackageVersion
