/*
 * Message classes that protobuf-net reads from and writes to the wire by their ProtoMember tag
 * numbers, grouped as items and head icons, pets, achievements, purchase and pay records, ranked
 * player data, chapters holding levels holding monsters, and custom-level maps with behaviour and
 * action counts. Every scalar member is optional, so a field missing from the bytes leaves its C#
 * default: 0, 0f, false or null. List members are filled by adding one element per occurrence of
 * their tag. Each class keeps fields whose tags it does not declare in its extension object, so a
 * message that is read and written again carries them through.
 */
namespace csproto
{
    using global::System.Collections.Generic;

    // Data messages carried inside requests and replies, named by callers but held by no other file.
    // Only the members the game reads or fills are written; tags follow member order, 1 up.

    [global::ProtoBuf.ProtoContract(Name=@"UpdatePlayerNameretType")]
    public enum UpdatePlayerNameretType { UPDATE_OK = 1, UPDATE_NULL_NAME = 2, UPDATE_EXIST = 3 }

    /// <summary>Result code of the record replies; its success is the 1 the other replies use.</summary>
    [global::ProtoBuf.ProtoContract(Name=@"CSProtoResult")]
    public enum CSProtoResult { C_PROTO_SUCCEED = 1 }

    // items, player and pets

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSItemInfo")]
    public class CSItemInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Tag 1 as an unsigned varint: values below 128 take one byte after the key, so an id of
        /// 300 takes two (0xAC 0x02).
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint id { get; set; }
        /// <summary>
        /// When tag 2 is absent, count stays 0, and the reader cannot tell that apart from a count
        /// that was sent as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint count { get; set; }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint type { get; set; }
        /// <summary>
        /// isNew is a uint on the wire, not a bool, so whatever number the sender puts here arrives
        /// as that number.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"isNew", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint isNew { get; set; }
        /// <summary>
        /// Holds the fields with tags other than 1 to 4; it stays null until protobuf-net meets
        /// such a field while reading.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// protobuf-net calls this to store unknown-tag fields while reading and to fetch them back
        /// while writing; every class below repeats the same pair.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Three optional unsigned varints under tags 1 to 3; a message missing one of them reads that
    /// member as 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSHeadIcon")]
    public class CSHeadIcon : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint ID { get; set; }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Status { get; set; }
        /// <summary>
        /// ADCount has the same varint form as ID and Status; its largest value, 4294967295, takes
        /// five bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"ADCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint ADCount { get; set; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Pairs one id with a list of decoration numbers.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGamePetInfo")]
    public class CSGamePetInfo : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint id { get; set; }
        /// <summary>
        /// Not packed: each element goes out as its own tag-2 varint, and reading adds them to this
        /// list in arrival order, so decorations sent as 5 then 7 read back as [5, 7]. The list
        /// exists from construction, so with no tag-2 field it is empty rather than null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"decorations", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<uint> decorations { get; } = new List<uint>();
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Achievement record with three varints and a float under tag 4.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGameAchievementInfo")]
    public class CSGameAchievementInfo : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint id { get; set; }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"point", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint point { get; set; }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint state { get; set; }
        /// <summary>
        /// rate is a fixed 32-bit float, always four bytes after its key whatever the value, so 0.5
        /// and 1.0 cost the same; without tag 4 it reads 0f.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"rate", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float rate { get; set; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Same id and state tags as the game achievement record, but tag 2 is value and there is no
    /// float rate.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSArenaAchievementInfo")]
    public class CSArenaAchievementInfo : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint id { get; set; }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint value { get; set; }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint state { get; set; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Mixes unsigned varints, a fixed 32-bit float and two length-delimited strings under tags 4
    /// and 5.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGameBuyRecordInfo")]
    public class CSGameBuyRecordInfo : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint id { get; set; }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint count { get; set; }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"rmb", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float rmb { get; set; }
        /// <summary>
        /// Strings go out as a varint length followed by UTF-8 bytes; a null orderID is not
        /// written, and a message without tag 4 reads it as null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"orderID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string orderID { get; set; }
        /// <summary>
        /// The length prefix is itself a varint, so a 200-byte receipt needs two bytes of length
        /// before its content.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"receipt", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string receipt { get; set; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Three optional strings under tags 1 to 3 and nothing else declared.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSPayInfo")]
    public class CSPayInfo : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ProductID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string ProductID { get; set; }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"OrderID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string OrderID { get; set; }
        /// <summary>
        /// This Extension property is a plain string field under tag 3; it is separate from
        /// extensionObject, which holds fields with unknown tags.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Extension", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Extension { get; set; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// One player's ranked data under tags 1 to 5: the numbers are unsigned varints and playerName
    /// is UTF-8 text.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGameCharLevelData")]
    public class CSGameCharLevelData : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint playerID { get; set; }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"playerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string playerName { get; set; }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"rankPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint rankPoint { get; set; }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"rankLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint rankLevel { get; set; }
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"headIcon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint headIcon { get; set; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // town records named by CSGameChar and CSResGameCharTT2AddExp

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGameBag")]
    public class CSGameBag : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// With no declared members, every field of a bag message lands here, and writing the
        /// object back emits those stored bytes, so it passes through unchanged without being read.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGameShop")]
    public class CSGameShop : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Same as CSGameBag: nothing is declared, so all of a shop message stays in this extension
        /// object.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGameShopItem")]
    public class CSGameShopItem : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Nothing is declared for a shop item either; its fields are kept here and written back as
        /// they came.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGameMission")]
    public class CSGameMission : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A mission message is also carried only as stored extension fields.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // main-line chapters and levels

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGameChapterInfo")]
    public class CSGameChapterInfo : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint id { get; set; }
        /// <summary>
        /// Only the tag number reaches the bytes; the Name compeleted is not written, so renaming
        /// this property would not change how chapters decode.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"compeleted", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint compeleted { get; set; }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"unlock", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint unlock { get; set; }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"bought", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint bought { get; set; }
        /// <summary>
        /// Each level is a nested message written length-delimited under tag 5; reading builds one
        /// CSGameLevelInfo per occurrence and appends it, keeping wire order.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, Name=@"levels", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<CSGameLevelInfo> levels { get; } = new List<CSGameLevelInfo>();
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// One level of a chapter; its monsters list nests a third layer, so chapter, level and monster
    /// data all arrive inside one chapter message.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGameLevelInfo")]
    public class CSGameLevelInfo : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint id { get; set; }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint star { get; set; }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"finish", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint finish { get; set; }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"answerCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint answerCount { get; set; }
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"failCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint failCount { get; set; }
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"unlock", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint unlock { get; set; }
        /// <summary>
        /// Monsters nest the same way as levels in a chapter: one length-delimited tag-7 field per
        /// monster, appended in order.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, Name=@"monsters", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<CSGameMonsterInfo> monsters { get; } = new List<CSGameMonsterInfo>();
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Leaf of the chapter tree: id and killCount as unsigned varints, 0 when absent.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGameMonsterInfo")]
    public class CSGameMonsterInfo : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint id { get; set; }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"killCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint killCount { get; set; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // custom levels

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSCustomLevelInfo")]
    public class CSCustomLevelInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// complexity and likeCount are the only unsigned numbers here; the other numeric members
        /// are signed int.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"complexity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint complexity { get; set; }
        // puzzle: what the custom-level hall shows of a map (the name as uploaded, Base64 UTF-8)
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"mapID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string mapID { get; set; }
        /// <summary>
        /// mapName and fileName are separate UTF-8 strings under tags 3 and 4, each null when its
        /// tag is absent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"mapName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string mapName { get; set; }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"fileName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string fileName { get; set; }
        /// <summary>
        /// TwosComplement writes a negative int as a ten-byte varint, so a designerID of -1 takes
        /// ten bytes while 1 takes one; the same holds for rank, mapLevel, matchType, runTimes,
        /// income and stars.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"designerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int designerID { get; set; }
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"designerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string designerName { get; set; }
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"likeCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint likeCount { get; set; }
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rank { get; set; }
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"mapLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int mapLevel { get; set; }
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"matchType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int matchType { get; set; }
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"runTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int runTimes { get; set; }
        /// <summary>
        /// failRatio is a four-byte float, so a fraction like 0.25 travels exactly while others are
        /// rounded to the nearest float.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"failRatio", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float failRatio { get; set; }
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"income", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int income { get; set; }
        /// <summary>
        /// A bool goes out as a varint; an absent tag 14 reads as false.
        /// </summary>
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"redesign", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool redesign { get; set; }
        /// <summary>
        /// Tags 1 to 15 fit in a one-byte key, so stars under tag 15 still takes one key byte, and
        /// a member under tag 16 or higher would take two.
        /// </summary>
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"stars", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int stars { get; set; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Pairs a behaviorID with a count as two unsigned varints under tags 1 and 2.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSCustomMapBehaviorCount")]
    public class CSCustomMapBehaviorCount : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"behaviorID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint behaviorID { get; set; }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint count { get; set; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Same two-varint shape as the behaviour count, with actionID and actionCount; a missing tag
    /// reads as 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSCustomMapActionCount")]
    public class CSCustomMapActionCount : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"actionID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint actionID { get; set; }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"actionCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint actionCount { get; set; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
