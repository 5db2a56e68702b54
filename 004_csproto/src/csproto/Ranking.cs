/*
 * Defines protobuf-net message contracts for a ranking and season system: request messages with no
 * fields, response messages that carry a result code plus lists and nested records, and the nested
 * records themselves, such as player rank points, season details, gift lists and ranked level
 * entries. Every class implements IExtensible and keeps unknown wire fields in a lazily created
 * extension object, so they survive a read followed by a write. Repeated fields are getter-only
 * lists created with the object, which protobuf-net appends to while reading and callers fill with
 * Add. Required members are written even at their default, while optional members are left off the
 * wire when they equal their DefaultValue.
 */
namespace csproto
{


    /// <summary>
    /// Response pairing a required Result with a repeated list of CSCustonLevelRankInfoItem
    /// entries; an empty list writes nothing, and a reader then sees the empty list from the field
    /// initializer rather than null.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSResHottestCustomLevelRanking")]
    public class CSResHottestCustomLevelRanking : global::ProtoBuf.IExtensible
    {
        private Result _result;
        /// <summary>
        /// Readonly so the list object can never be swapped out; protobuf-net fills this same
        /// instance while reading, and callers add entries to it instead of assigning a new list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<CSCustonLevelRankInfoItem> _customLevelRankInfos = new global::System.Collections.Generic.List<CSCustonLevelRankInfoItem>();
        /// <summary>
        /// TwosComplement writes the result as a plain varint; being required, it is written even
        /// when it holds its zero value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }
        [global::ProtoBuf.ProtoMember(2, Name=@"customLevelRankInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<CSCustonLevelRankInfoItem> customLevelRankInfos
        {
            get { return _customLevelRankInfos; }
        }

        /// <summary>
        /// Null until protobuf-net or a caller asks for it with createIfMissing set; the helper
        /// below creates it on demand and keeps it here through the ref argument.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Carries no fields of its own, so it serializes to zero bytes unless unknown fields were
    /// captured in its extension object.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSReqReceiveSeasonReward")]
    public class CSReqReceiveSeasonReward : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Response pairing a required Result with a list of unsigned reward values.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSResReceiveSeasonReward")]
    public class CSResReceiveSeasonReward : global::ProtoBuf.IExtensible
    {
        private Result _result;
        private readonly global::System.Collections.Generic.List<uint> _rewards = new global::System.Collections.Generic.List<uint>();
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }
        /// <summary>
        /// IsPacked is not set, so each element is written as its own tag-2 varint; for rewards 5
        /// and 300 that gives two entries, one value byte for 5 and two for 300.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"rewards", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<uint> rewards
        {
            get { return _rewards; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Another field-free request with the same empty wire form as CSReqReceiveSeasonReward.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSReqEnterRankSys")]
    public class CSReqEnterRankSys : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Response built from two optional nested records and two repeated lists; either record may be
    /// absent, so readers get null for it and must check before use.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSResEnterRankSys")]
    public class CSResEnterRankSys : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Defaults to null and is omitted when null, so a message without tag 1 leaves it null
        /// after reading rather than holding a record of zeros.
        /// </summary>
        private CSPlayerRankInfo _playerRankInfo = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerRankInfo", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public CSPlayerRankInfo playerRankInfo
        {
            get { return _playerRankInfo; }
            set { _playerRankInfo = value; }
        }
        /// <summary>
        /// Items of the same CSItemInfo type that CSSeasonRewardInfo uses; tag numbers are per
        /// message, so both classes can use tag 2 for it.
        /// </summary>
        private readonly global::System.Collections.Generic.List<CSItemInfo> _customLevelRewards = new global::System.Collections.Generic.List<CSItemInfo>();
        [global::ProtoBuf.ProtoMember(2, Name=@"customLevelRewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<CSItemInfo> customLevelRewards
        {
            get { return _customLevelRewards; }
        }

        /// <summary>
        /// Same null rule as playerRankInfo; when present, every required field of CSRankSeasonInfo
        /// is written inside it.
        /// </summary>
        private CSRankSeasonInfo _seasonInfo = null;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"seasonInfo", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public CSRankSeasonInfo seasonInfo
        {
            get { return _seasonInfo; }
            set { _seasonInfo = value; }
        }
        /// <summary>
        /// protobuf-net appends entries in arrival order, so the order the sender wrote is the
        /// order a reader sees.
        /// </summary>
        private readonly global::System.Collections.Generic.List<CSSeasonRewardInfo> _seasonRewardInfo = new global::System.Collections.Generic.List<CSSeasonRewardInfo>();
        [global::ProtoBuf.ProtoMember(4, Name=@"seasonRewardInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<CSSeasonRewardInfo> seasonRewardInfo
        {
            get { return _seasonRewardInfo; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Declares tag 2 before tag 1; tag numbers, not declaration order, identify the fields on the
    /// wire, so reordering members here changes nothing.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSSeasonRewardInfo")]
    public class CSSeasonRewardInfo : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<CSItemInfo> _customLevelRewards = new global::System.Collections.Generic.List<CSItemInfo>();
        [global::ProtoBuf.ProtoMember(2, Name=@"customLevelRewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<CSItemInfo> customLevelRewards
        {
            get { return _customLevelRewards; }
        }

        /// <summary>
        /// Required, so it is always written, as a length-prefixed UTF-8 string.
        /// </summary>
        private string _seasonName;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"seasonName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string seasonName
        {
            get { return _seasonName; }
            set { _seasonName = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Five optional unsigned counters, each defaulting to 0 and left off the wire when 0; a reader
    /// cannot tell a sent 0 from an absent field. For example, totalRankPoint 0 with seasonRank 12
    /// writes only tag 5.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSPlayerRankInfo")]
    public class CSPlayerRankInfo : global::ProtoBuf.IExtensible
    {
        private uint _totalRankPoint = default(uint);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"totalRankPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        public uint totalRankPoint
        {
            get { return _totalRankPoint; }
            set { _totalRankPoint = value; }
        }
        /// <summary>
        /// Nothing here relates the season values to the last-season or total values; each is
        /// stored exactly as sent.
        /// </summary>
        private uint _seasonRankPoint = default(uint);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"seasonRankPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        public uint seasonRankPoint
        {
            get { return _seasonRankPoint; }
            set { _seasonRankPoint = value; }
        }
        private uint _lastSeasonRankPoint = default(uint);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"lastSeasonRankPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        public uint lastSeasonRankPoint
        {
            get { return _lastSeasonRankPoint; }
            set { _lastSeasonRankPoint = value; }
        }
        private uint _lastSeasonRank = default(uint);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"lastSeasonRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        public uint lastSeasonRank
        {
            get { return _lastSeasonRank; }
            set { _lastSeasonRank = value; }
        }
        private uint _seasonRank = default(uint);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"seasonRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        public uint seasonRank
        {
            get { return _seasonRank; }
            set { _seasonRank = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Season record with four required unsigned values, a repeated gift list and a required name
    /// at tag 6, written after the list's tag 5.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSRankSeasonInfo")]
    public class CSRankSeasonInfo : global::ProtoBuf.IExtensible
    {
        private uint _season;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"season", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint season
        {
            get { return _season; }
            set { _season = value; }
        }
        /// <summary>
        /// The three time values are required and so written even when 0; this class holds them as
        /// sent and does not check that start precedes end or that the time left matches them.
        /// </summary>
        private uint _seasonLeftTime;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"seasonLeftTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint seasonLeftTime
        {
            get { return _seasonLeftTime; }
            set { _seasonLeftTime = value; }
        }
        private uint _seasonStartTime;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"seasonStartTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint seasonStartTime
        {
            get { return _seasonStartTime; }
            set { _seasonStartTime = value; }
        }
        private uint _seasonEndTime;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"seasonEndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint seasonEndTime
        {
            get { return _seasonEndTime; }
            set { _seasonEndTime = value; }
        }
        /// <summary>
        /// Getter-only like the other lists; a season without gifts writes no tag 5 and reads back
        /// as an empty list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<CSSeasonGiftInfo> _seasonGifts = new global::System.Collections.Generic.List<CSSeasonGiftInfo>();
        [global::ProtoBuf.ProtoMember(5, Name=@"seasonGifts", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<CSSeasonGiftInfo> seasonGifts
        {
            get { return _seasonGifts; }
        }

        private string _seasonName;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"seasonName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string seasonName
        {
            get { return _seasonName; }
            set { _seasonName = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Named gift holding a required name and a list of unsigned reward values, encoded as one
    /// varint per element like CSResReceiveSeasonReward.rewards.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSSeasonGiftInfo")]
    public class CSSeasonGiftInfo : global::ProtoBuf.IExtensible
    {
        private string _giftName;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"giftName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string giftName
        {
            get { return _giftName; }
            set { _giftName = value; }
        }
        private readonly global::System.Collections.Generic.List<uint> _rewards = new global::System.Collections.Generic.List<uint>();
        [global::ProtoBuf.ProtoMember(2, Name=@"rewards", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<uint> rewards
        {
            get { return _rewards; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Field-free request; its wire form is empty like the other request classes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSReqSeasonRankPointRanking")]
    public class CSReqSeasonRankPointRanking : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Response pairing a required Result with a repeated list of CSGameCharLevelData entries, kept
    /// in arrival order.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSResSeasonRankPointRanking")]
    public class CSResSeasonRankPointRanking : global::ProtoBuf.IExtensible
    {
        private Result _result;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }
        private readonly global::System.Collections.Generic.List<CSGameCharLevelData> _charLevelDatas = new global::System.Collections.Generic.List<CSGameCharLevelData>();
        [global::ProtoBuf.ProtoMember(2, Name=@"charLevelDatas", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<CSGameCharLevelData> charLevelDatas
        {
            get { return _charLevelDatas; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// One entry of the list in CSResHottestCustomLevelRanking: a required nested level record plus
    /// two optional ints.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSCustonLevelRankInfoItem")]
    public class CSCustonLevelRankInfoItem : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Required nested message, written as a length-prefixed block at tag 1 even though the
        /// other two members are optional.
        /// </summary>
        private CSCustomLevelInfo _customLevelInfos;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"customLevelInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public CSCustomLevelInfo customLevelInfos
        {
            get { return _customLevelInfos; }
            set { _customLevelInfos = value; }
        }
        /// <summary>
        /// Optional and omitted when 0; as a plain varint rather than ZigZag, a negative value is
        /// sign-extended and takes ten bytes on the wire, so -1 costs ten bytes where 1 costs one.
        /// </summary>
        private int _playerRankLevel = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"playerRankLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int playerRankLevel
        {
            get { return _playerRankLevel; }
            set { _playerRankLevel = value; }
        }
        private int _playerHeadIcon = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"playerHeadIcon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int playerHeadIcon
        {
            get { return _playerHeadIcon; }
            set { _playerHeadIcon = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Field-free request with an empty wire form.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSReqEnterCustomLevelRankSys")]
    public class CSReqEnterCustomLevelRankSys : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Response whose tags run 1 to 5 and 7 to 10 with no member for 6, so an incoming field 6 is
    /// not bound to any property and is kept in the extension object instead. All scalar members
    /// are required and written even at 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSResEnterCustomLevelRankSys")]
    public class CSResEnterCustomLevelRankSys : global::ProtoBuf.IExtensible
    {
        private uint _totalIncome;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"totalIncome", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint totalIncome
        {
            get { return _totalIncome; }
            set { _totalIncome = value; }
        }
        private uint _uploadMapLimit;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"uploadMapLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint uploadMapLimit
        {
            get { return _uploadMapLimit; }
            set { _uploadMapLimit = value; }
        }
        /// <summary>
        /// uploadMapCount and uploadMapLimit are stored independently; a reader that subtracts them
        /// must guard against the count exceeding the limit, because unchecked uint subtraction
        /// wraps, e.g. 3 minus 5 gives 4294967294.
        /// </summary>
        private uint _uploadMapCount;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"uploadMapCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint uploadMapCount
        {
            get { return _uploadMapCount; }
            set { _uploadMapCount = value; }
        }
        private uint _passStarCount;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"passStarCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint passStarCount
        {
            get { return _passStarCount; }
            set { _passStarCount = value; }
        }
        /// <summary>
        /// Repeated CSItemInfo at tag 5, appended to the readonly list while reading and absent
        /// from the wire when empty.
        /// </summary>
        private readonly global::System.Collections.Generic.List<CSItemInfo> _dailyMissionRewards = new global::System.Collections.Generic.List<CSItemInfo>();
        [global::ProtoBuf.ProtoMember(5, Name=@"dailyMissionRewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<CSItemInfo> dailyMissionRewards
        {
            get { return _dailyMissionRewards; }
        }

        private uint _maxMatchCount;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"maxMatchCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint maxMatchCount
        {
            get { return _maxMatchCount; }
            set { _maxMatchCount = value; }
        }
        /// <summary>
        /// The same wrap-around rule as the upload counters holds for dailyMatchCount against
        /// maxMatchCount; nothing in this class keeps one below the other.
        /// </summary>
        private uint _dailyMatchCount;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"dailyMatchCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint dailyMatchCount
        {
            get { return _dailyMatchCount; }
            set { _dailyMatchCount = value; }
        }
        private uint _buyMatchTimeItem;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"buyMatchTimeItem", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint buyMatchTimeItem
        {
            get { return _buyMatchTimeItem; }
            set { _buyMatchTimeItem = value; }
        }
        private uint _buyMatchTimePrice;
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"buyMatchTimePrice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint buyMatchTimePrice
        {
            get { return _buyMatchTimePrice; }
            set { _buyMatchTimePrice = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Field-free request with an empty wire form.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSReqReceiveDailyMissionReward")]
    public class CSReqReceiveDailyMissionReward : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Response whose code uses ReceiveResult, not the Result type used by the other responses
    /// here, so the two values are not interchangeable.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSResReceiveDailyMissionReward")]
    public class CSResReceiveDailyMissionReward : global::ProtoBuf.IExtensible
    {
        private ReceiveResult _result;
        /// <summary>
        /// Required and written as a plain varint, so it is present even when it holds its zero
        /// value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ReceiveResult result
        {
            get { return _result; }
            set { _result = value; }
        }
        /// <summary>
        /// Rewards here are CSItemInfo records, whereas CSResReceiveSeasonReward carries bare uint
        /// values.
        /// </summary>
        private readonly global::System.Collections.Generic.List<CSItemInfo> _rewards = new global::System.Collections.Generic.List<CSItemInfo>();
        [global::ProtoBuf.ProtoMember(2, Name=@"rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<CSItemInfo> rewards
        {
            get { return _rewards; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
