/*
 * Request bodies as protobuf-net contracts, with members added only where a request carries data
 * such as ids, names, strings or counts. Many classes declare no members at all, and a fresh
 * instance of one serializes to zero bytes, so only which class is sent carries meaning.
 * CSReqUploadCustomLevel is partial and completed by a second declaration, so both parts share one
 * tag space. Every class repeats the same IExtensible hook, which keeps fields it does not declare
 * in a private extensionObject so that a decoded request re-serializes with them intact.
 */
namespace csproto
{
    using global::System.Collections.Generic;

    // Requests of CSMsgReqBody (their tag there is the command id) that no other file held.
    // Only the members the game fills are written; tags follow member order, 1 up.

    // account and system (10018-10066)

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSReqContLoginAward")]
    public class CSReqContLoginAward : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Empty request: a new instance writes no fields, so its message body is zero bytes long.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Extension storage belongs to each instance; reusing one decoded request object for a
        /// later send writes any stored unknown fields again.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSReqMonthSignIn")]
    public class CSReqMonthSignIn : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSReqMonthSignInPackage")]
    public class CSReqMonthSignInPackage : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSReqAccLoginActConfig")]
    public class CSReqAccLoginActConfig : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSReqGetMonthSignInInfo")]
    public class CSReqGetMonthSignInInfo : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Pay request: a product string plus a signed price, both omitted when null or 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSReqPay")]
    public class CSReqPay : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// ProductID is a string here, unlike the uint productID of CSReqBuyShopItem; a null value
        /// is not written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ProductID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string ProductID { get; set; }
        /// <summary>
        /// int with TwosComplement: a negative price is sign-extended to a ten-byte varint, so -1
        /// costs ten bytes after the 0x10 key, while 0 is not written at all.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ProductPrice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ProductPrice { get; set; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSReqShareGame")]
    public class CSReqShareGame : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSReqFinishGuide")]
    public class CSReqFinishGuide : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A guideID of 0 cannot be told apart from an unset field, because non-required zero
        /// values are omitted.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"guideID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint guideID { get; set; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // player (1000000-1000010)

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSReqShowPlayerInfo")]
    public class CSReqShowPlayerInfo : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSReqUpdatePlayerName")]
    public class CSReqUpdatePlayerName : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// playerName travels as UTF-8: a name of n ASCII characters below 128 bytes costs n+2
        /// bytes, one for key 0x0A and one for the length, so "Ann" is five bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string playerName { get; set; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSReqCheckPlayerNameVaild")]
    public class CSReqCheckPlayerNameVaild : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSReqBuyShopItem")]
    public class CSReqBuyShopItem : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// productID as a uint varint; values below 128 take one byte after key 0x08.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"productID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint productID { get; set; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSReqBindingAccount")]
    public class CSReqBindingAccount : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSReqSwitchAccount")]
    public class CSReqSwitchAccount : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // ranking (1000101-1000113)

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSReqRankPointRanking")]
    public class CSReqRankPointRanking : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSReqHottestCustomLevelRanking")]
    public class CSReqHottestCustomLevelRanking : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// index is signed: a negative value costs ten varint bytes, and 0 is omitted and reads
        /// back as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int index { get; set; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSReqReceiveCustomMapReward")]
    public class CSReqReceiveCustomMapReward : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // main-line levels (1000201-1000205)

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSReqUpdateMainLevelInfo")]
    public class CSReqUpdateMainLevelInfo : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSReqEnterMainLevel")]
    public class CSReqEnterMainLevel : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Both ids travel in one body; either one at 0 is dropped from the wire and reads back as
        /// 0 on the other side.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"chapterID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint chapterID { get; set; }
        /// <summary>
        /// The Name attribute keeps the lower-case spelling levelId, which differs from levelID in
        /// the next request; only tag 2 matters to the peer.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"levelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint levelId { get; set; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSReqHitMonsterInMainLineLevel")]
    public class CSReqHitMonsterInMainLineLevel : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The two ids are independent varints: with levelID 5 and monsterID 12 the body is four
        /// bytes, 08 05 10 0C.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"levelID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint levelID { get; set; }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"monsterID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint monsterID { get; set; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // achievements, purchases, pets (1000301-1000509)

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSReqUpdateAchievementState")]
    public class CSReqUpdateAchievementState : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSReqUpdateAchievementLevel")]
    public class CSReqUpdateAchievementLevel : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSReqUpdateBuyRecord")]
    public class CSReqUpdateBuyRecord : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// buyRecord is a nested CSGameBuyRecordInfo sent length-delimited; left null, the body is
        /// empty.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"buyRecord", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public CSGameBuyRecordInfo buyRecord { get; set; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSReqChargeDiamond")]
    public class CSReqChargeDiamond : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"shopItemID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint shopItemID { get; set; }
        /// <summary>
        /// A string beside the numeric shopItemID; null is omitted, while an empty string is still
        /// sent as key 0x12 with length 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"transactionID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string transactionID { get; set; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSReqBuyNewPet")]
    public class CSReqBuyNewPet : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// CSReqBuyNewDecoration declares the same field at the same tag, so for the same id the
        /// two bodies are byte-identical, and only the request class tells them apart.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"exchangeItemID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint exchangeItemID { get; set; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSReqBuyNewDecoration")]
    public class CSReqBuyNewDecoration : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"exchangeItemID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint exchangeItemID { get; set; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSReqUpdatePetDecorations")]
    public class CSReqUpdatePetDecorations : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// petID at tag 1 as a varint; CSReqChangeMainPet sends only this field, at the same tag.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"petID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint petID { get; set; }
        /// <summary>
        /// Repeated uint written unpacked: ids 1, 2 and 3 cost six bytes with key 0x10 before each.
        /// An empty list adds nothing, so a request with only a petID below 128 is two bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"dressUp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<uint> dressUp { get; } = new List<uint>();
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSReqChangeMainPet")]
    public class CSReqChangeMainPet : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"petID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint petID { get; set; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSReqWatchAdvertisement")]
    public class CSReqWatchAdvertisement : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // custom levels (1000601-1000629); mapData of CSReqUploadCustomLevel is in CSMsgMapData.cs

    /// <summary>Tag 9 is mapData, kept in CSMsgMapData.cs with the puzzle map class.</summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSReqUploadCustomLevel")]
    public partial class CSReqUploadCustomLevel : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Tags 1 to 8 here plus mapData from the other part form one message, so a new member has
        /// to take a number outside 1 to 9.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mapName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string mapName { get; set; }
        /// <summary>
        /// The Name attribute keeps the underscore in map_id; like the map ids of the other
        /// custom-level requests, it is a string.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"map_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string map_id { get; set; }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"fileName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string fileName { get; set; }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"decorationTileCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint decorationTileCount { get; set; }
        /// <summary>
        /// behaviorCount and actionCount sit at tags 5 and 6 here but in reverse order, at tags 2
        /// and 1, in CSReqCalculateCustomMapCompelexity, so tag numbers cannot be carried over
        /// between the two classes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, Name=@"behaviorCount", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<CSCustomMapBehaviorCount> behaviorCount { get; } = new List<CSCustomMapBehaviorCount>();
        [global::ProtoBuf.ProtoMember(6, Name=@"actionCount", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<CSCustomMapActionCount> actionCount { get; } = new List<CSCustomMapActionCount>();
        /// <summary>
        /// starCount is tag 7 here but tag 3 in CSReqCalculateCustomMapCompelexity, while
        /// decorationTileCount is tag 4 in both.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"starCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint starCount { get; set; }
        /// <summary>
        /// capture_b64 is sent as an ordinary protobuf string: the serializer neither encodes nor
        /// checks its contents, and a string of 128 bytes or more gets a multi-byte length prefix.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"capture_b64", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string capture_b64 { get; set; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSReqCheckCustomLevels")]
    public class CSReqCheckCustomLevels : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// type is a signed int; a negative value costs ten bytes, and 0 is omitted.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type { get; set; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSReqEnterCustomLevel")]
    public class CSReqEnterCustomLevel : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The custom-level requests mix the spellings mapId and mapID, but each class declares its
        /// own tag 1, and the spelling has no effect on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mapId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string mapId { get; set; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSReqPassCustomLevel")]
    public class CSReqPassCustomLevel : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mapId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string mapId { get; set; }
        /// <summary>
        /// A star of 0 is omitted, so a pass with zero stars and one with the field unset look the
        /// same to the receiver.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint star { get; set; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSReqLikeCustomMap")]
    public class CSReqLikeCustomMap : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mapId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string mapId { get; set; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Same single-string shape as CSReqEnterCustomLevel and CSReqLikeCustomMap; for the same id,
    /// only the request class tells the three apart.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSReqRunCustomLevel")]
    public class CSReqRunCustomLevel : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mapId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string mapId { get; set; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSReqDeleteCustomMap")]
    public class CSReqDeleteCustomMap : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// mapID with a capital ID; the bytes are the same as for any mapId at tag 1.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mapID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string mapID { get; set; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSReqCheckCanUploadCustomMap")]
    public class CSReqCheckCanUploadCustomMap : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mapID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string mapID { get; set; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Fail and quit share this shape, one mapID string at tag 1, so their bodies match for the
    /// same id.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSReqFailCustomMap")]
    public class CSReqFailCustomMap : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mapID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string mapID { get; set; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSReqQuitCustomMap")]
    public class CSReqQuitCustomMap : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mapID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string mapID { get; set; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSReqMatchCustomMap")]
    public class CSReqMatchCustomMap : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// No members: unlike the custom-map requests around it, it carries no map id.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSReqCheckCanEnterCustomLevel")]
    public class CSReqCheckCanEnterCustomLevel : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Carries the same four count fields as CSReqUploadCustomLevel, without its names, file,
    /// capture or map data, plus a sceneID.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSReqCalculateCustomMapCompelexity")]
    public class CSReqCalculateCustomMapCompelexity : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Repeated messages are written one entry per occurrence; duplicate entries are kept as
        /// they are, and nothing merges their counts.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name=@"actionCount", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<CSCustomMapActionCount> actionCount { get; } = new List<CSCustomMapActionCount>();
        [global::ProtoBuf.ProtoMember(2, Name=@"behaviorCount", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<CSCustomMapBehaviorCount> behaviorCount { get; } = new List<CSCustomMapBehaviorCount>();
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"starCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint starCount { get; set; }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"decorationTileCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint decorationTileCount { get; set; }
        /// <summary>
        /// sceneID appears in no other custom-level request in this file; it is omitted when 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"sceneID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint sceneID { get; set; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSReqBuyUploadMapLimit")]
    public class CSReqBuyUploadMapLimit : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSReqBuyCustomMapMatching")]
    public class CSReqBuyCustomMapMatching : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // test and bot requests (1000701, 1000703, 99999)

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSReqCreateBotAccount")]
    public class CSReqCreateBotAccount : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSReqCreateBotCustomMap")]
    public class CSReqCreateBotCustomMap : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// No members: like every empty request here, it serializes to zero bytes, and decoding an
    /// empty buffer yields a default instance.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSReqOpenAllLevels")]
    public class CSReqOpenAllLevels : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
