/*
 * Protobuf-net contracts for game records and for the start-level, milestone and record-saving
 * exchanges. Protobuf-net reads each ProtoMember attribute to write the property under its tag,
 * and to fill it back in when decoding. Data nests downward: CSReqSaveGameRecord and
 * CSReqUpdateLevelRecord wrap a CSGameRecord, which holds CSLevelRecord entries, and each entry
 * has one CSLevelAction and a list of CSLevelNumberCount. CSResStartLevelGame wraps a
 * CSUseTimeRankInfo and its CSLevelUseTimeInfo entries. No class holds logic: the only method in
 * each is the IExtensible hook, which keeps undeclared fields in a private extensionObject so they
 * are written back out on re-serialization.
 */
namespace csproto
{
    using global::System.Collections.Generic;

    // Game records and the record requests/replies of the minesweeper mode (BattleSys, LevelBattleSys).
    // Only the members the game reads or fills are written; tags follow member order, 1 up.

    // records sent with the requests below

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGameRecord")]
    public class CSGameRecord : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Repeated field with no IsPacked, so each CSLevelRecord is written as its own
        /// length-delimited entry under key byte 0x0A. The list is created here and is get-only, so
        /// protobuf-net appends decoded entries to it, and an empty list writes nothing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name=@"levelRecords", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<CSLevelRecord> levelRecords { get; } = new List<CSLevelRecord>();
        /// <summary>
        /// TwosComplement on a uint is a plain varint: baseLevel 300 goes out as key 0x10 followed
        /// by bytes 0xAC 0x02. With IsRequired false, a zero value is left off the wire and reads
        /// back as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"baseLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint baseLevel { get; set; }
        /// <summary>
        /// Same varint encoding as baseLevel; a receiver cannot tell a sent 0 from an absent field.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"baseScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint baseScore { get; set; }
        /// <summary>
        /// Being a uint, loseScore cannot carry a negative amount; values up to uint.MaxValue take
        /// at most five varint bytes after the key.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"loseScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint loseScore { get; set; }
        /// <summary>
        /// This game-wide maxCombo sits beside the per-level maxCombo at tag 6 of CSLevelRecord;
        /// they are separate fields, and nothing here derives one from the other.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"maxCombo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint maxCombo { get; set; }
        /// <summary>
        /// Holds fields read from the wire that match no ProtoMember tag of this class; it stays
        /// null until protobuf-net asks for it with createIfMissing true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit interface implementation, so it is reachable only through IExtensible;
        /// Extensible.GetExtensionObject creates the store on demand and keeps it in the field
        /// passed by ref.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Statistics for one level, stored as an entry of CSGameRecord.levelRecords; its thirteen tags
    /// mix varint counters, a fixed32 float, a nested message and a repeated message.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSLevelRecord")]
    public class CSLevelRecord : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint score { get; set; }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"mineCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint mineCount { get; set; }
        /// <summary>
        /// FixedSize float is wire type 5: key (3&lt;&lt;3)|5 = 0x1D followed by four little-endian
        /// IEEE bytes, so a sent usedTime costs five bytes. A value of 0.0 is omitted like the
        /// integer fields.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"usedTime", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float usedTime { get; set; }
        /// <summary>
        /// Changing this tag number, or reusing a freed number for another field, breaks decoding
        /// against a peer built with the old numbering; the property name can change freely.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"levelID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint levelID { get; set; }
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"explosionCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint explosionCount { get; set; }
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"maxCombo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint maxCombo { get; set; }
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"markMineCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint markMineCount { get; set; }
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"size", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint size { get; set; }
        /// <summary>
        /// Nested message written length-delimited under key 0x4A. Left null, it is omitted, and a
        /// reader that gets no tag 9 leaves the property null, so code reading levelAction has to
        /// allow for null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"levelAction", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public CSLevelAction levelAction { get; set; }
        /// <summary>
        /// Number/count pairs are sent as a repeated message, not a map, so duplicate numbers are
        /// neither merged nor rejected here; entries are kept in wire order.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, Name=@"numberCount", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<CSLevelNumberCount> numberCount { get; } = new List<CSLevelNumberCount>();
        /// <summary>
        /// The three advert counters, at tags 11 to 13, are independent varints, and each still
        /// uses a one-byte key because keys only grow to two bytes from tag 16.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"hpAdCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint hpAdCount { get; set; }
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"doubleTimeAdCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint doubleTimeAdCount { get; set; }
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"timesUpAdCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint timesUpAdCount { get; set; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Click statistics attached to one CSLevelRecord through its levelAction member.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSLevelAction")]
    public class CSLevelAction : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"AllClick", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint AllClick { get; set; }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ThreeBV", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint ThreeBV { get; set; }
        /// <summary>
        /// Repeated uint without IsPacked, so each value gets its own 0x18 key: a list of n values
        /// below 128 costs 2n bytes, and an empty list costs nothing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name=@"AutoUncover", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<uint> AutoUncover { get; } = new List<uint>();
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// One pair inside CSLevelRecord.numberCount. Both fields are dropped when zero, so an entry
    /// {0,0} still appears as an empty nested item of two bytes: key 0x52 and length 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSLevelNumberCount")]
    public class CSLevelNumberCount : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint number { get; set; }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint count { get; set; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Timing leaderboard returned inside CSResStartLevelGame: a total player count plus per-player
    /// entries.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSUseTimeRankInfo")]
    public class CSUseTimeRankInfo : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"allPlayerCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint allPlayerCount { get; set; }
        /// <summary>
        /// Entries keep the order in which they arrive; nothing in this class sorts them by
        /// usedTime.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"levelUseTimeDatas", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<CSLevelUseTimeInfo> levelUseTimeDatas { get; } = new List<CSLevelUseTimeInfo>();
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSLevelUseTimeInfo")]
    public class CSLevelUseTimeInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Strings are length-delimited UTF-8; a null playerID is not written, and an absent field
        /// reads back as null rather than an empty string.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string playerID { get; set; }
        /// <summary>
        /// The capitalised PlayerName differs from the spelling of playerID; the Name attribute
        /// keeps that spelling in the contract, while the wire only uses tag 2.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"PlayerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string PlayerName { get; set; }
        /// <summary>
        /// Same fixed32 float encoding as CSLevelRecord.usedTime, five bytes when sent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"usedTime", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float usedTime { get; set; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // requests and replies (envelope tags 10072-10079)

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSReqSaveGameRecord")]
    public class CSReqSaveGameRecord : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Wraps a whole CSGameRecord as one nested message; if it is left null, nothing is sent
        /// under tag 1.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"gameRecord", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public CSGameRecord gameRecord { get; set; }
        /// <summary>
        /// This list is spelled rewards, while the reply uses Rewards; both are repeated CSGameItem
        /// messages, and only their tags matter on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<CSGameItem> rewards { get; } = new List<CSGameItem>();
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSResSaveGameRecord")]
    public class CSResSaveGameRecord : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Result code as a varint; a result of 0 is omitted and reads back as 0, so 0 and absent
        /// look the same.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint result { get; set; }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"bestRecord", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public CSBestRecord bestRecord { get; set; }
        [global::ProtoBuf.ProtoMember(3, Name=@"Rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<CSGameItem> Rewards { get; } = new List<CSGameItem>();
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// level is a uint, so this request cannot carry a negative level; it is omitted when 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSReqStartLevelGame")]
    public class CSReqStartLevelGame : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint level { get; set; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSResStartLevelGame")]
    public class CSResStartLevelGame : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Null when the reply omits tag 1, so a reader has to check it before walking
        /// levelUseTimeDatas.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"useTimeRankInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public CSUseTimeRankInfo useTimeRankInfo { get; set; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSReqUpdateMilestone")]
    public class CSReqUpdateMilestone : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint level { get; set; }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"totalScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint totalScore { get; set; }
        /// <summary>
        /// levelUsedTime uses the same fixed32 float encoding as the usedTime members.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"levelUsedTime", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float levelUsedTime { get; set; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSResUpdateMilestone")]
    public class CSResUpdateMilestone : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The reply wraps a CSBattleMilestone; CSResUpdateLevelRecord carries the same type at tag
        /// 3 as LastLevel.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"milestone", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public CSBattleMilestone milestone { get; set; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSReqUpdateLevelRecord")]
    public class CSReqUpdateLevelRecord : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"gameRecord", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public CSGameRecord gameRecord { get; set; }
        /// <summary>
        /// The enum is written as its integer value in a varint; a zero value is omitted and reads
        /// back as default(GameType).
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"gameType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public GameType gameType { get; set; }
        /// <summary>
        /// isLose is a uint, not a bool: the serializer accepts any value, and 0 is not sent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"isLose", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint isLose { get; set; }
        [global::ProtoBuf.ProtoMember(4, Name=@"Rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<CSGameItem> Rewards { get; } = new List<CSGameItem>();
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSResUpdateLevelRecord")]
    public class CSResUpdateLevelRecord : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Result { get; set; }
        [global::ProtoBuf.ProtoMember(2, Name=@"GameItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<CSGameItem> GameItems { get; } = new List<CSGameItem>();
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"LastLevel", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public CSBattleMilestone LastLevel { get; set; }
        /// <summary>
        /// This gameType is declared as CSGameType, while tag 2 of the request uses GameType; each
        /// is written as a varint of the enum's numeric value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"gameType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public CSGameType gameType { get; set; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
