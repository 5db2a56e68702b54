/*
 * Defines the protobuf-net message contracts that the client and server exchange about game
 * statistics, head icons, items, rankings, best records, per-level times and signing in. The
 * classes have no logic of their own: a protobuf-net serializer builds each one with its
 * parameterless constructor, fills the properties by ProtoMember field number, and appends to the
 * get-only lists. Ranking entries and player records nest inside response messages, and
 * CSGameRankingItem is the shared player block inside several of them. Only the field numbers and
 * wire formats travel on the wire, so both peers must keep them identical for messages to decode.
 */
namespace csproto
{
    using global::System;
    using global::System.Collections.Generic;
    using global::ProtoBuf;

    /// <summary>
    /// Game statistics message with seven unsigned counters and scores, numbered 1 to 7. Each is
    /// required, so protobuf-net writes it even when it is 0, and a receiver always gets all seven
    /// fields.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGameDataInfo")]
    public class CSGameDataInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Each backing field starts at 0 until a setter or the deserializer assigns it, so an
        /// unset counter goes out as 0.
        /// </summary>
        private uint _HighestScore;

        private uint _MaxLevel;
        private uint _TotalSafeMines;
        private uint _TotalMarkMines;
        private uint _TotalExplosion;
        private uint _HighestScoreInLevelBattle;
        private uint _HighestScoreInDifficulty;
        /// <summary>
        /// Holds unknown fields read from the wire so they are not lost. It stays null until
        /// protobuf-net asks for it with createIfMissing set to true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// protobuf-net needs this parameterless constructor to build an instance before it reads
        /// any field into it.
        /// </summary>
        public CSGameDataInfo()
        {
        }

        /// <summary>
        /// Field 1 as a varint: the tag byte is (1 &lt;&lt; 3) | 0 = 0x08, so a score of 300 goes
        /// out as 08 AC 02 and a score of 0 as 08 00. TwosComplement on a uint is a plain varint,
        /// so values up to 127 take one byte and the largest uint takes five.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"HighestScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint HighestScore
        {
            get { return _HighestScore; }
            set { _HighestScore = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"MaxLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint MaxLevel
        {
            get { return _MaxLevel; }
            set { _MaxLevel = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"TotalSafeMines", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint TotalSafeMines
        {
            get { return _TotalSafeMines; }
            set { _TotalSafeMines = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"TotalMarkMines", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint TotalMarkMines
        {
            get { return _TotalMarkMines; }
            set { _TotalMarkMines = value; }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"TotalExplosion", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint TotalExplosion
        {
            get { return _TotalExplosion; }
            set { _TotalExplosion = value; }
        }

        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"HighestScoreInLevelBattle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint HighestScoreInLevelBattle
        {
            get { return _HighestScoreInLevelBattle; }
            set { _HighestScoreInLevelBattle = value; }
        }

        /// <summary>
        /// Field 7 gets tag byte (7 &lt;&lt; 3) | 0 = 0x38. Adding a new counter means using an
        /// unused number, because reusing 1 to 7 would make older peers read the new value as an
        /// existing stat.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"HighestScoreInDifficulty", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint HighestScoreInDifficulty
        {
            get { return _HighestScoreInDifficulty; }
            set { _HighestScoreInDifficulty = value; }
        }

        /// <summary>
        /// Implements IExtensible explicitly, so the method is reachable only through the
        /// interface. protobuf-net calls it to store or replay fields this class does not declare.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // Extensible.GetExtensionObject creates the store lazily through the ref argument when
            // createIfMissing is true. Otherwise it returns the current value, which may be null.
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Evaluation message with five unsigned ratings under field numbers 1 to 5. The numbers
    /// restart in every message, so field 1 here has nothing to do with field 1 of CSGameDataInfo.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGameDataEvaluation")]
    public class CSGameDataEvaluation : global::ProtoBuf.IExtensible
    {
        private uint _Lucky;

        private uint _Speed;
        private uint _Intelligence;
        private uint _Endurance;
        private uint _Determination;
        private global::ProtoBuf.IExtension extensionObject;

        public CSGameDataEvaluation()
        {
        }

        /// <summary>
        /// Required varint field 1, tag 0x08. A rating of 0 is still written, so a decoded 0 means
        /// the sender set 0 or never set it, not that the field was missing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Lucky", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Lucky
        {
            get { return _Lucky; }
            set { _Lucky = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Speed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Speed
        {
            get { return _Speed; }
            set { _Speed = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Intelligence", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Intelligence
        {
            get { return _Intelligence; }
            set { _Intelligence = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Endurance", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Endurance
        {
            get { return _Endurance; }
            set { _Endurance = value; }
        }

        /// <summary>
        /// Field 5 gets tag byte (5 &lt;&lt; 3) | 0 = 0x28.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Determination", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Determination
        {
            get { return _Determination; }
            set { _Determination = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Request carrying a single required head icon identifier as field 1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSReqChangeHeadIcon")]
    public class CSReqChangeHeadIcon : global::ProtoBuf.IExtensible
    {
        private uint _HeadIconID;

        private global::ProtoBuf.IExtension extensionObject;

        public CSReqChangeHeadIcon()
        {
        }

        /// <summary>
        /// Sent as a varint with tag 0x08. An identifier of 5 encodes as the two bytes 08 05, and 0
        /// encodes as 08 00, because the field is required.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"HeadIconID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint HeadIconID
        {
            get { return _HeadIconID; }
            set { _HeadIconID = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Response to a head icon change. It holds a result code plus two repeated lists, and either
    /// list may be empty.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSResChangeHeadIcon")]
    public class CSResChangeHeadIcon : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Starts at CSResult.Failed because that member has value 0, the default of the enum.
        /// </summary>
        private CSResChangeHeadIcon.CSResult _Result;
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Readonly and created up front, so HeadIcons is never null. protobuf-net adds decoded
        /// entries to this list instead of replacing it, so reading into an instance that already
        /// holds entries adds to them.
        /// </summary>
        private readonly List<CSHeadIcon> _HeadIcons = new List<CSHeadIcon>();
        private readonly List<CSGameItem> _Items = new List<CSGameItem>();

        public CSResChangeHeadIcon()
        {
        }

        /// <summary>
        /// The enum is written as the varint of its numeric value. Successed goes out as 08 01, and
        /// Failed as 08 00 since the field is required.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public CSResChangeHeadIcon.CSResult Result
        {
            get { return _Result; }
            set { _Result = value; }
        }

        /// <summary>
        /// Repeated field 2. Each CSHeadIcon is written as its own length-delimited record with tag
        /// (2 &lt;&lt; 3) | 2 = 0x12, and an empty list writes no bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"HeadIcons", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<CSHeadIcon> HeadIcons
        {
            get { return _HeadIcons; }
        }

        [global::ProtoBuf.ProtoMember(3, Name=@"Items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<CSGameItem> Items
        {
            get { return _Items; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        /// <summary>
        /// Result codes for CSResChangeHeadIcon, nested so they are referenced as
        /// CSResChangeHeadIcon.CSResult.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"CSResult")]
        public enum CSResult
        {
            
            /// <summary>
            /// The ProtoEnum value is what travels on the wire. Renaming a member is harmless, but
            /// changing its value changes how peers read it.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"Failed", Value=0)]
            Failed = 0,
            
            [global::ProtoBuf.ProtoEnum(Name=@"Successed", Value=1)]
            Successed = 1,
            
            [global::ProtoBuf.ProtoEnum(Name=@"NoItems", Value=2)]
            NoItems = 2
        }

    }

    /// <summary>
    /// Request listing items to update. The list is the only field and is not required, so an empty
    /// request encodes to zero bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSReqUpdateGameItem")]
    public class CSReqUpdateGameItem : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        private readonly List<CSGameItem> _updateItems = new List<CSGameItem>();

        public CSReqUpdateGameItem()
        {
        }

        /// <summary>
        /// Repeated field 1 with tag 0x0A per entry. The wire carries only the number, so the
        /// lowercase property name has no effect on decoding.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name=@"updateItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<CSGameItem> updateItems
        {
            get { return _updateItems; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Response to an item update, with a numeric result and the resulting items.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSResUpdateGameItem")]
    public class CSResUpdateGameItem : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Unlike CSResChangeHeadIcon, this result is a bare uint. Nothing in this class limits its
        /// values or gives them meanings.
        /// </summary>
        private uint _Result;
        private global::ProtoBuf.IExtension extensionObject;
        private readonly List<CSGameItem> _Items = new List<CSGameItem>();

        public CSResUpdateGameItem()
        {
        }

        /// <summary>
        /// Required varint field 1, tag 0x08. A result of 0 is still sent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Result
        {
            get { return _Result; }
            set { _Result = value; }
        }

        /// <summary>
        /// Repeated field 2 with tag 0x12 per item, held in a readonly list that is never null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"Items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<CSGameItem> Items
        {
            get { return _Items; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Ranking response holding a RankType and three separate lists. The contract does not tie the
    /// type to the lists, so a reader gets whatever lists the sender filled, and any or all may be
    /// empty.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSResGameRanking")]
    public class CSResGameRanking : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// RankType is declared elsewhere in the namespace. Here it is sent as the varint of its
        /// numeric value.
        /// </summary>
        private RankType _RankType;
        private global::ProtoBuf.IExtension extensionObject;
        private readonly List<CSScoreRankingItem> _ScoreRanking = new List<CSScoreRankingItem>();
        private readonly List<CSMineRankingItem> _MineRanking = new List<CSMineRankingItem>();
        private readonly List<CSLevelBattleRankingItem> _LevelBattleRanking = new List<CSLevelBattleRankingItem>();

        public CSResGameRanking()
        {
        }

        /// <summary>
        /// Required, so the rank type is always written even when its numeric value is 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"RankType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public RankType RankType
        {
            get { return _RankType; }
            set { _RankType = value; }
        }

        /// <summary>
        /// Repeated field 2. Each entry is a CSScoreRankingItem sent as a length-delimited record
        /// with tag 0x12.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"ScoreRanking", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<CSScoreRankingItem> ScoreRanking
        {
            get { return _ScoreRanking; }
        }

        /// <summary>
        /// Repeated field 3 with tag 0x1A per entry.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name=@"MineRanking", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<CSMineRankingItem> MineRanking
        {
            get { return _MineRanking; }
        }

        /// <summary>
        /// Repeated field 4 with tag 0x22 per entry.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, Name=@"LevelBattleRanking", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<CSLevelBattleRankingItem> LevelBattleRanking
        {
            get { return _LevelBattleRanking; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Shared player block used as field 1 of the ranking item and record item messages: the
    /// position, the player id and name, and the head icon number.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGameRankingItem")]
    public class CSGameRankingItem : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Backing fields for the two strings start as null and the two numbers start as 0.
        /// </summary>
        private uint _ranking;
        private string _PlayerID;
        private string _PlayerName;
        private uint _headIcon;
        private global::ProtoBuf.IExtension extensionObject;

        public CSGameRankingItem()
        {
        }

        /// <summary>
        /// Required varint field 1. A position of 12 goes out as 08 0C.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ranking", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint ranking
        {
            get { return _ranking; }
            set { _ranking = value; }
        }

        /// <summary>
        /// Strings are length-delimited UTF-8 with tag (2 &lt;&lt; 3) | 2 = 0x12, so "abc" encodes
        /// as 12 03 61 62 63.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"PlayerID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string PlayerID
        {
            get { return _PlayerID; }
            set { _PlayerID = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"PlayerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string PlayerName
        {
            get { return _PlayerName; }
            set { _PlayerName = value; }
        }

        /// <summary>
        /// Required varint field 4, tag 0x20.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"headIcon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint headIcon
        {
            get { return _headIcon; }
            set { _headIcon = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Record entry that pairs a CSGameRankingItem with a level count and a total time.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGameRecordItem")]
    public class CSGameRecordItem : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Reference to a nested message. It starts as null until assigned or decoded.
        /// </summary>
        private CSGameRankingItem _rankingItem;
        private uint _totalLevel;
        private float _totalTime;
        private global::ProtoBuf.IExtension extensionObject;

        public CSGameRecordItem()
        {
        }

        /// <summary>
        /// A nested message is written as a length-delimited record with tag (1 &lt;&lt; 3) | 2 =
        /// 0x0A, followed by its byte length and then the CSGameRankingItem bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"rankingItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public CSGameRankingItem rankingItem
        {
            get { return _rankingItem; }
            set { _rankingItem = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"totalLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint totalLevel
        {
            get { return _totalLevel; }
            set { _totalLevel = value; }
        }

        /// <summary>
        /// FixedSize float: tag (3 &lt;&lt; 3) | 5 = 0x1D, then four little-endian IEEE 754 bytes.
        /// A value of 1.5 goes out as 1D 00 00 C0 3F, and every value takes five bytes in total.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"totalTime", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float totalTime
        {
            get { return _totalTime; }
            set { _totalTime = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Level battle ranking entry: the shared player block plus a level count. It is the element
    /// type of CSResGameRanking.LevelBattleRanking.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSLevelBattleRankingItem")]
    public class CSLevelBattleRankingItem : global::ProtoBuf.IExtensible
    {
        private CSGameRankingItem _rankingItem;
        private uint _totalLevel;
        private global::ProtoBuf.IExtension extensionObject;

        public CSLevelBattleRankingItem()
        {
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"rankingItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public CSGameRankingItem rankingItem
        {
            get { return _rankingItem; }
            set { _rankingItem = value; }
        }

        /// <summary>
        /// Required varint field 2 with tag 0x10, so a value of 0 is still written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"totalLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint totalLevel
        {
            get { return _totalLevel; }
            set { _totalLevel = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Score ranking entry: the shared player block plus a score and a level, both unsigned
    /// varints. It is the element type of CSResGameRanking.ScoreRanking.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSScoreRankingItem")]
    public class CSScoreRankingItem : global::ProtoBuf.IExtensible
    {
        private CSGameRankingItem _rankingItem;
        private uint _score;
        private uint _level;
        private global::ProtoBuf.IExtension extensionObject;

        public CSScoreRankingItem()
        {
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"rankingItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public CSGameRankingItem rankingItem
        {
            get { return _rankingItem; }
            set { _rankingItem = value; }
        }

        /// <summary>
        /// Field 2 with tag 0x10. A score of 1000 encodes as 10 E8 07.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint score
        {
            get { return _score; }
            set { _score = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint level
        {
            get { return _level; }
            set { _level = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Mine ranking entry: the shared player block plus an unsigned mine count. It is the element
    /// type of CSResGameRanking.MineRanking.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSMineRankingItem")]
    public class CSMineRankingItem : global::ProtoBuf.IExtensible
    {
        private CSGameRankingItem _rankingItem;
        private uint _mineCount;
        private global::ProtoBuf.IExtension extensionObject;

        public CSMineRankingItem()
        {
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"rankingItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public CSGameRankingItem rankingItem
        {
            get { return _rankingItem; }
            set { _rankingItem = value; }
        }

        /// <summary>
        /// Required varint field 2, tag 0x10.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"mineCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint mineCount
        {
            get { return _mineCount; }
            set { _mineCount = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Request naming a single RankType as required field 1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSReqPlayerBestRecord")]
    public class CSReqPlayerBestRecord : global::ProtoBuf.IExtensible
    {
        private RankType _record_type;
        private global::ProtoBuf.IExtension extensionObject;

        public CSReqPlayerBestRecord()
        {
        }

        /// <summary>
        /// Sent as the varint of the enum's numeric value, tag 0x08.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"record_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public RankType record_type
        {
            get { return _record_type; }
            set { _record_type = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Response for a best record: a required RankType plus three optional sub-records. Only the
    /// sub-records that are not null are written, so the receiver has to test each property for
    /// null to find which were sent.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSResPlayerBestRecord")]
    public class CSResPlayerBestRecord : global::ProtoBuf.IExtensible
    {
        private RankType _record_type;
        /// <summary>
        /// These fields start as null, which is both the default and the value they hold when the
        /// field is absent on the wire.
        /// </summary>
        private CSPlayerScoreRankRecord _ScoreRecord = null;
        private CSPlayerMineRankRecord _MineRecord = null;
        private CSPlayerLevelBattleRankRecord _LevelBattleRecord = null;
        private global::ProtoBuf.IExtension extensionObject;

        public CSResPlayerBestRecord()
        {
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"record_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public RankType record_type
        {
            get { return _record_type; }
            set { _record_type = value; }
        }

        /// <summary>
        /// With IsRequired false and a DefaultValue of null, protobuf-net omits the member while it
        /// equals that default. Assigning an object makes it go out as a length-delimited record
        /// with tag 0x12.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(CSPlayerScoreRankRecord))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ScoreRecord", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public CSPlayerScoreRankRecord ScoreRecord
        {
            get { return _ScoreRecord; }
            set { _ScoreRecord = value; }
        }

        /// <summary>
        /// Optional field 3 with tag 0x1A, written only when not null.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(CSPlayerMineRankRecord))]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"MineRecord", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public CSPlayerMineRankRecord MineRecord
        {
            get { return _MineRecord; }
            set { _MineRecord = value; }
        }

        /// <summary>
        /// Optional field 4 with tag 0x22, written only when not null.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(CSPlayerLevelBattleRankRecord))]
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"LevelBattleRecord", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public CSPlayerLevelBattleRankRecord LevelBattleRecord
        {
            get { return _LevelBattleRecord; }
            set { _LevelBattleRecord = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Best level battle record for one player: a rank and a level, both required varints.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSPlayerLevelBattleRankRecord")]
    public class CSPlayerLevelBattleRankRecord : global::ProtoBuf.IExtensible
    {
        private uint _rank;
        private uint _level;
        private global::ProtoBuf.IExtension extensionObject;

        public CSPlayerLevelBattleRankRecord()
        {
        }

        /// <summary>
        /// Field 1 with tag 0x08. Because the field is required, a rank of 0 is written rather than
        /// left out.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint rank
        {
            get { return _rank; }
            set { _rank = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint level
        {
            get { return _level; }
            set { _level = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Best score record for one player: score, level, time, rank, combo and mine count. The time
    /// is a fixed four-byte float and the other five are varints, all of them required.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSPlayerScoreRankRecord")]
    public class CSPlayerScoreRankRecord : global::ProtoBuf.IExtensible
    {
        private uint _score;
        private uint _level;
        private float _time;
        private uint _rank;
        /// <summary>
        /// Backing fields for the two snake_case members that map to fields 5 and 6.
        /// </summary>
        private uint _max_combo;
        private uint _mine_count;
        private global::ProtoBuf.IExtension extensionObject;

        public CSPlayerScoreRankRecord()
        {
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint score
        {
            get { return _score; }
            set { _score = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint level
        {
            get { return _level; }
            set { _level = value; }
        }

        /// <summary>
        /// Tag (3 &lt;&lt; 3) | 5 = 0x1D followed by four bytes, whatever the value. Changing the
        /// format of this member would change the wire type and break decoding on a peer that has
        /// not changed.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float time
        {
            get { return _time; }
            set { _time = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint rank
        {
            get { return _rank; }
            set { _rank = value; }
        }

        /// <summary>
        /// Required varint field 5, tag 0x28.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"max_combo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint max_combo
        {
            get { return _max_combo; }
            set { _max_combo = value; }
        }

        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"mine_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint mine_count
        {
            get { return _mine_count; }
            set { _mine_count = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Best mine record for one player: a rank and a mine count.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSPlayerMineRankRecord")]
    public class CSPlayerMineRankRecord : global::ProtoBuf.IExtensible
    {
        private uint _Rank;
        private uint _MineCount;
        private global::ProtoBuf.IExtension extensionObject;

        public CSPlayerMineRankRecord()
        {
        }

        /// <summary>
        /// Required varint field 1, tag 0x08. The property name casing differs from the other
        /// record classes, which has no effect on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Rank
        {
            get { return _Rank; }
            set { _Rank = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"MineCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint MineCount
        {
            get { return _MineCount; }
            set { _MineCount = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Request with no fields. Serialized it is zero bytes long, apart from any extension data it
    /// carries.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSReqLevelUseTimeList")]
    public class CSReqLevelUseTimeList : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;

        public CSReqLevelUseTimeList()
        {
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Response with a numeric result and a list of per-level time entries.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSResLevelUseTimeList")]
    public class CSResLevelUseTimeList : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Bare uint result, required as field 1, so a 0 is still written. Nothing in this class
        /// fixes what its values mean.
        /// </summary>
        private uint _result;
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Readonly and created up front, so levelUsedTimeList is never null. Decoded entries are
        /// added to it, so an empty response leaves it empty rather than null.
        /// </summary>
        private readonly List<CSLevelUseTimeItem> _levelUsedTimeList = new List<CSLevelUseTimeItem>();

        public CSResLevelUseTimeList()
        {
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint result
        {
            get { return _result; }
            set { _result = value; }
        }

        [global::ProtoBuf.ProtoMember(2, Name=@"levelUsedTimeList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<CSLevelUseTimeItem> levelUsedTimeList
        {
            get { return _levelUsedTimeList; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Per-level time entry: the player's own time and rank on a level, the top player's id, name,
    /// icon and time, and a player count. Every member is required except the top player's icon.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSLevelUseTimeItem")]
    public class CSLevelUseTimeItem : global::ProtoBuf.IExtensible
    {
        private uint _LevelID;
        private float _MyUsedTime;
        private uint _MyRank;
        private string _TopPlayerID;
        private string _TopPlayerName;
        private uint _TopPlayerHeadIcon;
        private float _TopPlayerUsedTime;
        private uint _PlayerNumber;
        private global::ProtoBuf.IExtension extensionObject;

        public CSLevelUseTimeItem()
        {
        }

        /// <summary>
        /// Required varint field 1 with tag 0x08.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"LevelID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint LevelID
        {
            get { return _LevelID; }
            set { _LevelID = value; }
        }

        /// <summary>
        /// Fixed four-byte float, tag (2 &lt;&lt; 3) | 5 = 0x15.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"MyUsedTime", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float MyUsedTime
        {
            get { return _MyUsedTime; }
            set { _MyUsedTime = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"MyRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint MyRank
        {
            get { return _MyRank; }
            set { _MyRank = value; }
        }

        /// <summary>
        /// Required length-delimited string field 4, tag 0x22.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"TopPlayerID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string TopPlayerID
        {
            get { return _TopPlayerID; }
            set { _TopPlayerID = value; }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"TopPlayerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string TopPlayerName
        {
            get { return _TopPlayerName; }
            set { _TopPlayerName = value; }
        }

        /// <summary>
        /// Optional with a default of 0, so protobuf-net leaves out an icon of 0. A receiver that
        /// gets no field 6 reads 0, so a missing icon and an icon of 0 cannot be told apart.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"TopPlayerHeadIcon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint TopPlayerHeadIcon
        {
            get { return _TopPlayerHeadIcon; }
            set { _TopPlayerHeadIcon = value; }
        }

        /// <summary>
        /// Fixed four-byte float with tag (7 &lt;&lt; 3) | 5 = 0x3D.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"TopPlayerUsedTime", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float TopPlayerUsedTime
        {
            get { return _TopPlayerUsedTime; }
            set { _TopPlayerUsedTime = value; }
        }

        /// <summary>
        /// Required varint field 8 with tag 0x40.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"PlayerNumber", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint PlayerNumber
        {
            get { return _PlayerNumber; }
            set { _PlayerNumber = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Sign request carrying a single required unsigned value as field 1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSReqSign")]
    public class CSReqSign : global::ProtoBuf.IExtensible
    {
        private uint _isDouble;
        private global::ProtoBuf.IExtension extensionObject;

        public CSReqSign()
        {
        }

        /// <summary>
        /// Declared as uint rather than bool, so any 32-bit value can be sent. A value of 1 encodes
        /// as 08 01, and 0 as 08 00.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"isDouble", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint isDouble
        {
            get { return _isDouble; }
            set { _isDouble = value; }
        }

        /// <summary>
        /// As in every class here, this explicit interface method lets protobuf-net keep unknown
        /// fields so they are written back out when the message is serialized again.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
