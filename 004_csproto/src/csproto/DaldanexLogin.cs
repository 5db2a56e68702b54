/*
 * Declares the protobuf-net contracts for account login, logout, registration and upload, and the
 * account, character and player records nested inside them. Most scalar members are marked
 * required and are written even when zero. The login request's last three members are instead left
 * off the wire while they hold their default value. The two read-only lists become repeated
 * fields: one sub-message per element, and nothing when empty. Replies report a uint Result, and
 * each class keeps an extension store so that unrecognised field numbers survive a read followed
 * by a write.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
using csproto;

namespace csproto
{
    /// <summary>
    /// Login request. Fields 1 to 8 are required. U8ID, U8Name and ReConnection (9 to 11) are the
    /// only optional fields in these contracts.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"CSReqAccountLogin")]
    public class CSReqAccountLogin : global::ProtoBuf.IExtensible
    {
        public CSReqAccountLogin() { }

        /// <summary>
        /// Because the field is required, a version of 0 is still sent, as the two bytes 0x08 0x00:
        /// the tag for field 1 with varint wire type, then the value.
        /// </summary>
        private uint _ProtocolVersion;
        /// <summary>
        /// The uint is sent as a plain varint (TwosComplement), so the server decodes it as uint32
        /// to get the same version number back.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = @"ProtocolVersion", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint ProtocolVersion
        {
            get { return _ProtocolVersion; }
            set { _ProtocolVersion = value; }
        }
        private string _ClientVersion;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name = @"ClientVersion", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string ClientVersion
        {
            get { return _ClientVersion; }
            set { _ClientVersion = value; }
        }
        private string _UserName;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name = @"UserName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string UserName
        {
            get { return _UserName; }
            set { _UserName = value; }
        }
        private int _UserID;
        /// <summary>
        /// UserID is signed and ZigZag-encoded, so an ID of 1000 is sent as 2000 before varint
        /// packing. A peer reading field 4 as plain int32 would get the doubled number.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true, Name = @"UserID", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public int UserID
        {
            get { return _UserID; }
            set { _UserID = value; }
        }
        private string _AccessToken;
        /// <summary>
        /// The token is sent as a length-prefixed UTF-8 string, so its byte length, not its
        /// character count, sets the prefix.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = true, Name = @"AccessToken", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string AccessToken
        {
            get { return _AccessToken; }
            set { _AccessToken = value; }
        }
        private int _ChannelID;
        [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = true, Name = @"ChannelID", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public int ChannelID
        {
            get { return _ChannelID; }
            set { _ChannelID = value; }
        }
        private int _AccountType;
        [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = true, Name = @"AccountType", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public int AccountType
        {
            get { return _AccountType; }
            set { _AccountType = value; }
        }
        private int _LoginType;
        [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = true, Name = @"LoginType", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public int LoginType
        {
            get { return _LoginType; }
            set { _LoginType = value; }
        }

        /// <summary>
        /// The initializer and the DefaultValue attribute must hold the same value. protobuf-net
        /// skips a non-required member equal to its DefaultValue, so an untouched U8ID sends
        /// nothing. A reader that sees no field 9 keeps this initializer, so both sides agree. If
        /// the two values drifted apart, an untouched U8ID would start being sent.
        /// </summary>
        private string _U8ID = "";
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = false, Name = @"U8ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string U8ID
        {
            get { return _U8ID; }
            set { _U8ID = value; }
        }
        // Set by LoginBase.ConnectCallBack: the login SDK's user name, and the connect status.
        [global::ProtoBuf.ProtoMemberAttribute(10, IsRequired = false, Name = @"U8Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string U8Name { get; set; }
        /// <summary>
        /// Not required and with no DefaultValue, so protobuf-net treats 0 as its default and omits
        /// field 11 when ReConnection is 0; a reader that sees no field 11 keeps 0. U8Name above is
        /// likewise written only when it is not null.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(11, IsRequired = false, Name = @"ReConnection", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public int ReConnection { get; set; }
        /// <summary>
        /// Holds fields from a newer peer schema that this class does not declare, so relaying a
        /// decoded login request keeps them.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Character record nested as field 4 of CSAccountInfo. Six required values and a name are
    /// followed by a repeated item list.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"CSCharInfo")]
    public class CSCharInfo : global::ProtoBuf.IExtensible
    {
        public CSCharInfo()
        {
        }

        private int _CharID;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = @"CharID", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public int CharID
        {
            get { return _CharID; }
            set { _CharID = value; }
        }
        private string _CharName;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name = @"CharName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string CharName
        {
            get { return _CharName; }
            set { _CharName = value; }
        }
        private int _Level;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name = @"Level", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public int Level
        {
            get { return _Level; }
            set { _Level = value; }
        }
        private int _Money;
        /// <summary>
        /// Money is signed and ZigZag-encoded, so a negative balance such as -3 is sent as 5 and
        /// still costs one byte, where a plain varint would need ten.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true, Name = @"Money", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public int Money
        {
            get { return _Money; }
            set { _Money = value; }
        }
        private int _Attack;
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = true, Name = @"Attack", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public int Attack
        {
            get { return _Attack; }
            set { _Attack = value; }
        }
        private int _Defend;
        [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = true, Name = @"Defend", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public int Defend
        {
            get { return _Defend; }
            set { _Defend = value; }
        }
        /// <summary>
        /// The list is created once by the initializer and has no setter, so it is never null and
        /// protobuf-net fills it by adding elements. Each item is written as its own field-7
        /// sub-message, in list order. An empty list writes nothing, and deserializing into an
        /// instance that already has items appends to them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<CSItemInfo> _Items = new global::System.Collections.Generic.List<CSItemInfo>();
        [global::ProtoBuf.ProtoMemberAttribute(7, Name = @"Items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<CSItemInfo> Items
        {
            get { return _Items; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Account snapshot. It nests a CSCharInfo at field 4 and a CSLoginNotifyInfo at field 15, and
    /// neither is created by this class.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"CSAccountInfo")]
    public class CSAccountInfo : global::ProtoBuf.IExtensible
    {
        public CSAccountInfo() { }

        /// <summary>
        /// Small IDs stay short, and only IDs below 2^35 fit in five bytes. The largest ulong takes
        /// ten bytes.
        /// </summary>
        private ulong _AccountGID;
        /// <summary>
        /// TwosComplement on a ulong makes protobuf-net write a plain varint. The peer must
        /// declare this field as uint64.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = @"AccountGID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong AccountGID
        {
            get { return _AccountGID; }
            set { _AccountGID = value; }
        }
        private string _GameName;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name = @"GameName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string GameName
        {
            get { return _GameName; }
            set { _GameName = value; }
        }
        private uint _CltMsgSeq;
        /// <summary>
        /// CltMsgSeq is a uint and uses the same plain varint encoding as the other unsigned fields.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name = @"CltMsgSeq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint CltMsgSeq
        {
            get { return _CltMsgSeq; }
            set { _CltMsgSeq = value; }
        }
        private CSCharInfo _CharInfo;
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true, Name = @"CharInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public CSCharInfo CharInfo
        {
            get { return _CharInfo; }
            set { _CharInfo = value; }
        }
        private uint _SvrTime;
        /// <summary>
        /// SvrTime, CreateTime, LastLoginTime and NewbieStartTime share the plain-varint encoding
        /// of the unsigned fields above, so each must be uint32 in the peer's schema as well.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = true, Name = @"SvrTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint SvrTime
        {
            get { return _SvrTime; }
            set { _SvrTime = value; }
        }
        private uint _CreateTime;
        [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = true, Name = @"CreateTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint CreateTime
        {
            get { return _CreateTime; }
            set { _CreateTime = value; }
        }
        private uint _LastLoginTime;
        [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = true, Name = @"LastLoginTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint LastLoginTime
        {
            get { return _LastLoginTime; }
            set { _LastLoginTime = value; }
        }
        private uint _NewbieStartTime;
        [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = true, Name = @"NewbieStartTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint NewbieStartTime
        {
            get { return _NewbieStartTime; }
            set { _NewbieStartTime = value; }
        }


        private CSLoginNotifyInfo _LoginNotifyInfo;
        /// <summary>
        /// Field numbers here jump from 8 to 15 and later skip 17. Only the numbers matter on the
        /// wire, so each must keep matching the peer's schema, and none may be renumbered to close
        /// the gaps.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(15, IsRequired = true, Name = @"LoginNotifyInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public CSLoginNotifyInfo LoginNotifyInfo
        {
            get { return _LoginNotifyInfo; }
            set { _LoginNotifyInfo = value; }
        }

        private int _HasFinishedTask;
        /// <summary>
        /// The value is an int, ZigZag-encoded, and not range-checked, so any value from the peer
        /// is accepted as sent.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(16, IsRequired = true, Name = @"HasFinishedTask", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public int HasFinishedTask
        {
            get { return _HasFinishedTask; }
            set { _HasFinishedTask = value; }
        }
        private int _NewbieStep;
        [global::ProtoBuf.ProtoMemberAttribute(18, IsRequired = true, Name = @"NewbieStep", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public int NewbieStep
        {
            get { return _NewbieStep; }
            set { _NewbieStep = value; }
        }

        private int _NotifyFlags;
        /// <summary>
        /// ZigZag like the other signed fields, so a NotifyFlags of 3 is sent as 6. A peer
        /// combining bits must read the field as sint32 to get 3 back.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(19, IsRequired = true, Name = @"NotifyFlags", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public int NotifyFlags
        {
            get { return _NotifyFlags; }
            set { _NotifyFlags = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Player record, carried as the Player field of the login reply and as the PlayerInfo field of
    /// the upload request, so a change here affects both messages.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"CSGamePlayerInfo")]
    public class CSGamePlayerInfo : global::ProtoBuf.IExtensible
    {
        public CSGamePlayerInfo()
        {
        }

        private uint _id;
        /// <summary>
        /// The lower-case property names are used as they stand and are mirrored in the attribute
        /// Name, which affects only a generated schema, not the bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint id
        {
            get { return _id; }
            set { _id = value; }
        }
        private string _name;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// Behaves like Items in CSCharInfo: the list is never null, gets one field-3 sub-message
        /// per element, and reading appends to whatever the list already holds.
        /// </summary>
        private readonly global::System.Collections.Generic.List<CSGameChar> _GameChars = new global::System.Collections.Generic.List<CSGameChar>();
        [global::ProtoBuf.ProtoMemberAttribute(3, Name = @"GameChars", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<CSGameChar> GameChars
        {
            get { return _GameChars; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Reply to CSReqAccountLogin. Player is a required message field. The flags are uints sent as
    /// plain varints.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"CSResAccountLogin")]
    public class CSResAccountLogin : global::ProtoBuf.IExtensible
    {
        public CSResAccountLogin() { }

        private uint _Result;
        /// <summary>
        /// Required, so a Result of 0 is still sent. This class does not check or interpret the
        /// value.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = @"Result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Result
        {
            get { return _Result; }
            set { _Result = value; }
        }
        private CSGamePlayerInfo _Player;
        /// <summary>
        /// Starts null, and nothing in this class creates it. It must be set before the reply is
        /// built for sending.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name = @"Player", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public CSGamePlayerInfo Player
        {
            get { return _Player; }
            set { _Player = value; }
        }
        private uint _isNewAccount;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name = @"isNewAccount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint isNewAccount
        {
            get { return _isNewAccount; }
            set { _isNewAccount = value; }
        }
        private uint _isEmptyName;
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true, Name = @"isEmptyName", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint isEmptyName
        {
            get { return _isEmptyName; }
            set { _isEmptyName = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// The whole request is one required CSGamePlayerInfo, written as a length-prefixed sub-message
    /// at field 1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"CSReqAccountUpload")]
    public class CSReqAccountUpload : global::ProtoBuf.IExtensible
    {
        public CSReqAccountUpload() { }

        private CSGamePlayerInfo _PlayerInfo;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = @"PlayerInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public CSGamePlayerInfo PlayerInfo
        {
            get { return _PlayerInfo; }
            set { _PlayerInfo = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"CSResAccountUpload")]
    public class CSResAccountUpload : global::ProtoBuf.IExtensible
    {
        public CSResAccountUpload() { }

        private uint _Result;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = @"Result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Result
        {
            get { return _Result; }
            set { _Result = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Carries one required ZigZag int, so even a Reserve of 0 produces the two bytes 0x08 0x00.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"CSNotifyLoginFinish")]
    public class CSNotifyLoginFinish : global::ProtoBuf.IExtensible
    {
        public CSNotifyLoginFinish()
        {
        }

        private int _Reserve;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = @"Reserve", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public int Reserve
        {
            get { return _Reserve; }
            set { _Reserve = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Declares no fields, so it serializes to zero bytes, unless unknown fields were captured into
    /// its extension store when it was read.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"CSReqAccountLogout")]
    public class CSReqAccountLogout : global::ProtoBuf.IExtensible
    {
        public CSReqAccountLogout() { }


        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"CSResAccountLogout")]
    public class CSResAccountLogout : global::ProtoBuf.IExtensible
    {
        public CSResAccountLogout() { }

        private uint _Result;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = @"Result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Result
        {
            get { return _Result; }
            set { _Result = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"CSReqAccountRegister")]
    public class CSReqAccountRegister : global::ProtoBuf.IExtensible
    {
        public CSReqAccountRegister() { }

        private string _GameName;
        /// <summary>
        /// The name is sent as a length-prefixed UTF-8 string. The field uses number 1 here but
        /// number 2 in CSAccountInfo, so the same name sits at different tags in the two messages.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = @"GameName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string GameName
        {
            get { return _GameName; }
            set { _GameName = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"CSResAccountRegister")]
    public class CSResAccountRegister : global::ProtoBuf.IExtensible
    {
        public CSResAccountRegister() { }

        private uint _Result;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = @"Result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Result
        {
            get { return _Result; }
            set { _Result = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"CSNotifyAccountLogout")]
    public class CSNotifyAccountLogout : global::ProtoBuf.IExtensible
    {
        public CSNotifyAccountLogout() { }

        private int _Reason;
        /// <summary>
        /// Reason is signed and ZigZag-encoded, so the peer must read field 1 as sint32 for a value
        /// such as 2 to arrive as 2 rather than 4.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = @"Reason", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public int Reason
        {
            get { return _Reason; }
            set { _Reason = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"CSNotifyContLoginDays")]
    public class CSNotifyContLoginDays : global::ProtoBuf.IExtensible
    {
        public CSNotifyContLoginDays() { }

        private int _Days;
        /// <summary>
        /// The same Days value also appears in CSContinueLoginInfo, at field 2 there but at field 1
        /// here, and both use ZigZag encoding.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = @"Days", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public int Days
        {
            get { return _Days; }
            set { _Days = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
