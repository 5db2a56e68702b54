/*
 * Declares protobuf-net message contracts for battle results, skill cooldowns, battle units,
 * building upgrades, merchant orders and purchase records, plus a nested character snapshot. Each
 * class only holds data. The ProtoMember numbers fix the wire format, so property names and
 * declaration order have no effect on it. Required scalars are always written, even when zero.
 * Optional scalars marked with DefaultValue are left out when they hold that default. Repeated
 * fields are read-only lists created with the object and filled in place during deserialization.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace csproto {

  /// <summary>
  /// The ProtoContract Name is the message name protobuf-net uses for this type.
  /// System.Serializable is a separate flag for .NET runtime serialization and does not affect the
  /// protobuf encoding.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSResExitBattle")]
  public class CSResExitBattle : global::ProtoBuf.IExtensible
  {
    private int _Result;
    /// <summary>
    /// Tag 1 with TwosComplement is a plain varint, so the key byte is (1 &lt;&lt; 3) | 0 = 0x08.
    /// Because the field is required, a Result of 0 is still written as the two bytes 0x08 0x00. A
    /// negative value such as -1 is sign-extended to 64 bits and takes ten varint bytes after the
    /// key.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Result
    {
      get { return _Result; }
      set { _Result = value; }
    }
    /// <summary>
    /// Holds any fields read from the stream whose tags this class does not declare, so they
    /// survive a read followed by a write. It stays null until protobuf-net asks for it with
    /// createIfMissing set.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// protobuf-net calls this explicit interface member. Extensible.GetExtensionObject creates the
    /// backing store only when createIfMissing is true and the field is still null. Otherwise it
    /// returns the current field, which may be null.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  /// <summary>
  /// Holds one required string at tag 1 with wire type 2. It is written as key 0x0A, then the UTF-8
  /// byte length, then the bytes, so an ActorID of "ab" becomes 0x0A 0x02 followed by two bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSNotifyTargetDead")]
  public class CSNotifyTargetDead : global::ProtoBuf.IExtensible
  {
    private string _ActorID;
    /// <summary>
    /// The field is required, so it is emitted on every write even when the string is empty; an
    /// empty string becomes the two bytes 0x0A 0x00.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"ActorID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string ActorID
    {
      get { return _ActorID; }
      set { _ActorID = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  /// <summary>
  /// Has exactly the same layout as CSResExitBattle, one required int at tag 1. The two messages
  /// therefore produce identical bytes, and only the type the reader picks decides which one it
  /// gets.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSNotifyBattleResult")]
  public class CSNotifyBattleResult : global::ProtoBuf.IExtensible
  {
    private int _Result;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"Result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Result
    {
      get { return _Result; }
      set { _Result = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  /// <summary>
  /// Holds three required fields at tags 1 to 3, all written on every serialization. A SkillCD of 0
  /// therefore still appears on the wire as 0x18 0x00.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSNotifySkillCD")]
  public class CSNotifySkillCD : global::ProtoBuf.IExtensible
  {
    private string _ActorID;
    private int _SkillID;
    private int _SkillCD;
    /// <summary>
    /// ActorID uses the same length-delimited encoding as in CSNotifyTargetDead, so both messages
    /// start with the same key byte 0x0A.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"ActorID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string ActorID
    {
      get { return _ActorID; }
      set { _ActorID = value; }
    }
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"SkillID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int SkillID
    {
      get { return _SkillID; }
      set { _SkillID = value; }
    }
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name=@"SkillCD", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int SkillCD
    {
      get { return _SkillCD; }
      set { _SkillCD = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  /// <summary>
  /// Holds six required fields: ints at tags 1, 3, 4 and 6 and strings at tags 2 and 5. Every field
  /// is emitted on each write, so a unit with Power 0 still carries tag 6 as 0x30 0x00.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSBattleUnit")]
  public class CSBattleUnit : global::ProtoBuf.IExtensible
  {
    private int _Index;
    private string _ID;
    private int _Type;
    private int _Status;
    private string _Name;
    private int _Power;
    /// <summary>
    /// Index is a signed int with TwosComplement, so a negative index costs ten bytes instead of
    /// one or two.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"Index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Index
    {
      get { return _Index; }
      set { _Index = value; }
    }
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name=@"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Type
    {
      get { return _Type; }
      set { _Type = value; }
    }
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true, Name=@"Status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Status
    {
      get { return _Status; }
      set { _Status = value; }
    }
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = true, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Name
    {
      get { return _Name; }
      set { _Name = value; }
    }
    [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = true, Name=@"Power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Power
    {
      get { return _Power; }
      set { _Power = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  /// <summary>
  /// Declares no fields. Unless extension data was captured, it serializes to an empty payload of
  /// zero bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSReqBattleSquare")]
  public class CSReqBattleSquare : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Wraps a single repeated list of CSGameBuildingLevelProgress at tag 1. Each entry is written as
  /// its own length-delimited record with key 0x0A and its encoded length.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGameBuildingShop")]
  public class CSGameBuildingShop : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The list is readonly and created with the object, so buildingLevels is never null.
    /// protobuf-net has no setter to call, so it adds decoded entries to this same list. Merging
    /// into an instance that already has entries keeps the old ones ahead of the new.
    /// </summary>
    private readonly global::System.Collections.Generic.List<CSGameBuildingLevelProgress> _buildingLevels = new global::System.Collections.Generic.List<CSGameBuildingLevelProgress>();
    /// <summary>
    /// The list has no IsRequired flag. An empty list writes nothing, and a missing tag 1 leaves
    /// the list empty.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"buildingLevels", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CSGameBuildingLevelProgress> buildingLevels
    {
      get { return _buildingLevels; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Declares only tags 1 and 5. Any tags 2 to 4 found on the wire are kept in the extension object
  /// rather than mapped to properties.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGameBuildingLevelProgress")]
  public class CSGameBuildingLevelProgress : global::ProtoBuf.IExtensible
  {
    private int _buildingId;
    private int _curCardCount;
    /// <summary>
    /// buildingId is optional with DefaultValue 0, so a value of 0 is not written. A missing tag
    /// also reads back as 0, so a sender's 0 and an absent field look the same.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"buildingId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int buildingId
    {
      get { return _buildingId; }
      set { _buildingId = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"curCardCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int curCardCount
    {
      get { return _curCardCount; }
      set { _curCardCount = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Holds five optional ints, each left out when it is 0. A message with preId 3 and every other
  /// field 0 encodes as just 0x08 0x03.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGameBuildingUpgradeRes")]
  public class CSGameBuildingUpgradeRes : global::ProtoBuf.IExtensible
  {
    private int _preId;
    private int _curId;
    private int _preCardCount;
    private int _curCardCount;
    private int _client_playTween;
    
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"preId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int preId
    {
      get { return _preId; }
      set { _preId = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"curId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int curId
    {
      get { return _curId; }
      set { _curId = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"preCardCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int preCardCount
    {
      get { return _preCardCount; }
      set { _preCardCount = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"curCardCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int curCardCount
    {
      get { return _curCardCount; }
      set { _curCardCount = value; }
    }
    /// <summary>
    /// Serialized like the other four fields at tag 5 with key 0x28. Leaving it at 0 omits it, and
    /// a reader then gets 0.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"client_playTween", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int client_playTween
    {
      get { return _client_playTween; }
      set { _client_playTween = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Combines optional ints at tags 1, 2 and 4 with a repeated CSGameBusinessmanData list at tag 3.
  /// Nothing in this class checks businessmanDataIndex against businessmanDatas.Count.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGameBusinessman")]
  public class CSGameBusinessman : global::ProtoBuf.IExtensible
  {
    private int _businessmanDataIndex;
    private int _businessmanArriveTimeStamp;
    /// <summary>
    /// Follows the same rule as other repeated fields: it is never null and decoded entries are
    /// appended.
    /// </summary>
    private readonly global::System.Collections.Generic.List<CSGameBusinessmanData> _businessmanDatas = new global::System.Collections.Generic.List<CSGameBusinessmanData>();
    private int _completeCount;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"businessmanDataIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int businessmanDataIndex
    {
      get { return _businessmanDataIndex; }
      set { _businessmanDataIndex = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"businessmanArriveTimeStamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int businessmanArriveTimeStamp
    {
      get { return _businessmanArriveTimeStamp; }
      set { _businessmanArriveTimeStamp = value; }
    }
    [global::ProtoBuf.ProtoMemberAttribute(3, Name=@"businessmanDatas", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CSGameBusinessmanData> businessmanDatas
    {
      get { return _businessmanDatas; }
    }
  
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"completeCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int completeCount
    {
      get { return _completeCount; }
      set { _completeCount = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Describes one merchant entry. needItems is a repeated list of CSGameItem, so each item is a
  /// length-delimited submessage inside this record, and the record is in turn length-delimited
  /// inside its parent.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGameBusinessmanData")]
  public class CSGameBusinessmanData : global::ProtoBuf.IExtensible
  {
    private int _index;
    private int _iconId;
    /// <summary>
    /// Starts empty and has no setter. Clearing it or adding to it changes the contents that will
    /// be serialized.
    /// </summary>
    private readonly global::System.Collections.Generic.List<CSGameItem> _needItems = new global::System.Collections.Generic.List<CSGameItem>();
    private int _startOffTimeStamp;
    private int _arriveTimeStamp;
    /// <summary>
    /// An entry whose index is 0 writes no index field at all. The reader sees 0 whether the sender
    /// set 0 or never set it.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int index
    {
      get { return _index; }
      set { _index = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"iconId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int iconId
    {
      get { return _iconId; }
      set { _iconId = value; }
    }
    [global::ProtoBuf.ProtoMemberAttribute(3, Name=@"needItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CSGameItem> needItems
    {
      get { return _needItems; }
    }
  
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"startOffTimeStamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int startOffTimeStamp
    {
      get { return _startOffTimeStamp; }
      set { _startOffTimeStamp = value; }
    }
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"arriveTimeStamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int arriveTimeStamp
    {
      get { return _arriveTimeStamp; }
      set { _arriveTimeStamp = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  /// <summary>
  /// A request holding one optional index. If businessmanIndex is 0, the message body is empty
  /// (zero bytes), the same as when it is unset.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSReqBusinessmanCompleteBusinessman")]
  public class CSReqBusinessmanCompleteBusinessman : global::ProtoBuf.IExtensible
  {
    private int _businessmanIndex;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"businessmanIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int businessmanIndex
    {
      get { return _businessmanIndex; }
      set { _businessmanIndex = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// A reply with a result code, an index and three repeated lists, none of them required. A reply
  /// whose result and index are 0 and whose lists are empty encodes to zero bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSResBusinessmanCompleteBusinessman")]
  public class CSResBusinessmanCompleteBusinessman : global::ProtoBuf.IExtensible
  {
    private int _result;
    private int _businessmanIndex;
    /// <summary>
    /// newBusinessmans, curItems and rewards are separate read-only lists at tags 3, 4 and 5.
    /// newBusinessmans reuses the CSGameBusinessmanData contract, so any change to that contract
    /// also changes this reply.
    /// </summary>
    private readonly global::System.Collections.Generic.List<CSGameBusinessmanData> _newBusinessmans = new global::System.Collections.Generic.List<CSGameBusinessmanData>();
    private readonly global::System.Collections.Generic.List<CSGameItem> _curItems = new global::System.Collections.Generic.List<CSGameItem>();
    private readonly global::System.Collections.Generic.List<CSGameItem> _rewards = new global::System.Collections.Generic.List<CSGameItem>();
    /// <summary>
    /// result is optional with default 0, so a 0 result never appears on the wire and decodes back
    /// as 0 from the missing tag. A nonzero code such as 2 costs two bytes, 0x08 0x02.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int result
    {
      get { return _result; }
      set { _result = value; }
    }
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"businessmanIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int businessmanIndex
    {
      get { return _businessmanIndex; }
      set { _businessmanIndex = value; }
    }
    [global::ProtoBuf.ProtoMemberAttribute(3, Name=@"newBusinessmans", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CSGameBusinessmanData> newBusinessmans
    {
      get { return _newBusinessmans; }
    }
  
    [global::ProtoBuf.ProtoMemberAttribute(4, Name=@"curItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CSGameItem> curItems
    {
      get { return _curItems; }
    }
  
    [global::ProtoBuf.ProtoMemberAttribute(5, Name=@"rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CSGameItem> rewards
    {
      get { return _rewards; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Holds only a repeated CSGameBusinessmanData list at tag 1. An instance with no entries
  /// serializes to zero bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NotifyNewBusinessman")]
  public class NotifyNewBusinessman : global::ProtoBuf.IExtensible
  {
    private readonly global::System.Collections.Generic.List<CSGameBusinessmanData> _newBusinessmans = new global::System.Collections.Generic.List<CSGameBusinessmanData>();
    [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"newBusinessmans", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CSGameBusinessmanData> newBusinessmans
    {
      get { return _newBusinessmans; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Holds four required uint fields. With TwosComplement a uint is a plain varint, so Rmb = 300 is
  /// written as key 0x18 followed by 0xAC 0x02. All four fields are present even when 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSBuyRecord")]
  public class CSBuyRecord : global::ProtoBuf.IExtensible
  {
    private uint _ID;
    private uint _Count;
    private uint _Rmb;
    private uint _Time;
    /// <summary>
    /// Because ID is unsigned, it never needs the ten-byte form that negative signed values take.
    /// Its values up to 127 fit in one byte after the key.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"Count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint Count
    {
      get { return _Count; }
      set { _Count = value; }
    }
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name=@"Rmb", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint Rmb
    {
      get { return _Rmb; }
      set { _Rmb = value; }
    }
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true, Name=@"Time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint Time
    {
      get { return _Time; }
      set { _Time = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  /// <summary>
  /// A top-level snapshot. Tags 1 to 5 are required scalars, 6 to 9 are read-only lists, and 10 to
  /// 18 are optional nested messages that stay null when absent. Callers must null-check each
  /// nested part before using it.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGameChar")]
  public class CSGameChar : global::ProtoBuf.IExtensible
  {
    private uint _ID;
    private string _Name;
    private uint _Level;
    private uint _Money;
    private uint _MainPetID;
    private CSGameCharTT2 _char;
    private CSGameBag _bag;
    private CSGameShop _shop;
    private CSGameMap _map;
    private CSGameMapIds _mapIds;
    private CSGameMission _missionSys;
    private CSGameBuildingShop _buildingShop;
    private CSGameBusinessman _businessman;
    private CSGameTime _time;
    private readonly global::System.Collections.Generic.List<CSGameItem> _Items = new global::System.Collections.Generic.List<CSGameItem>();
    private readonly global::System.Collections.Generic.List<CSGamePetInfo> _Pets = new global::System.Collections.Generic.List<CSGamePetInfo>();
    private readonly global::System.Collections.Generic.List<CSGameAchievementInfo> _Achievements = new global::System.Collections.Generic.List<CSGameAchievementInfo>();
    private readonly global::System.Collections.Generic.List<CSBuyRecord> _BuyRecords = new global::System.Collections.Generic.List<CSBuyRecord>();
    /// <summary>
    /// The five required scalars are written on every serialization, so even an empty snapshot
    /// carries at least tags 1 to 5.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Name
    {
      get { return _Name; }
      set { _Name = value; }
    }
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name=@"Level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint Level
    {
      get { return _Level; }
      set { _Level = value; }
    }
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true, Name=@"Money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint Money
    {
      get { return _Money; }
      set { _Money = value; }
    }
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = true, Name=@"MainPetID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint MainPetID
    {
      get { return _MainPetID; }
      set { _MainPetID = value; }
    }
    /// <summary>
    /// Items and the three lists after it start empty and are filled in place. They have no setter,
    /// so they can never be replaced or set to null.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(6, Name=@"Items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CSGameItem> Items
    {
      get { return _Items; }
    }
  
    [global::ProtoBuf.ProtoMemberAttribute(7, Name=@"Pets", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CSGamePetInfo> Pets
    {
      get { return _Pets; }
    }
  
    [global::ProtoBuf.ProtoMemberAttribute(8, Name=@"Achievements", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CSGameAchievementInfo> Achievements
    {
      get { return _Achievements; }
    }
  
    [global::ProtoBuf.ProtoMemberAttribute(9, Name=@"BuyRecords", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CSBuyRecord> BuyRecords
    {
      get { return _BuyRecords; }
    }
  
    /// <summary>
    /// With DefaultValue(null) and IsRequired false, a null char is simply not written. A snapshot
    /// without tag 10 leaves it null after decoding.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMemberAttribute(10, IsRequired = false, Name=@"char", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public CSGameCharTT2 @char
    {
      get { return _char; }
      set { _char = value; }
    }
    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMemberAttribute(11, IsRequired = false, Name=@"bag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public CSGameBag bag
    {
      get { return _bag; }
      set { _bag = value; }
    }
    /// <summary>
    /// Tag 17 is declared between tags 11 and 12, but only the number matters on the wire. Tags 16
    /// and above need a two-byte key, here (17 &lt;&lt; 3) | 2 = 138, encoded as 0x8A 0x01.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMemberAttribute(17, IsRequired = false, Name=@"shop", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public CSGameShop shop
    {
      get { return _shop; }
      set { _shop = value; }
    }
    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMemberAttribute(12, IsRequired = false, Name=@"map", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public CSGameMap map
    {
      get { return _map; }
      set { _map = value; }
    }
    /// <summary>
    /// mapIds uses tag 18, whose key is (18 &lt;&lt; 3) | 2 = 146, encoded as 0x92 0x01.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMemberAttribute(18, IsRequired = false, Name=@"mapIds", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public CSGameMapIds mapIds
    {
      get { return _mapIds; }
      set { _mapIds = value; }
    }
    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMemberAttribute(13, IsRequired = false, Name=@"missionSys", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public CSGameMission missionSys
    {
      get { return _missionSys; }
      set { _missionSys = value; }
    }
    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMemberAttribute(14, IsRequired = false, Name=@"buildingShop", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public CSGameBuildingShop buildingShop
    {
      get { return _buildingShop; }
      set { _buildingShop = value; }
    }
    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMemberAttribute(15, IsRequired = false, Name=@"businessman", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public CSGameBusinessman businessman
    {
      get { return _businessman; }
      set { _businessman = value; }
    }
    /// <summary>
    /// Tag 16 is the lowest tag that needs a two-byte key: (16 &lt;&lt; 3) | 2 = 130, encoded as
    /// 0x82 0x01.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMemberAttribute(16, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public CSGameTime time
    {
      get { return _time; }
      set { _time = value; }
    }
    /// <summary>
    /// The snapshot keeps unknown tags in its own extension object, separate from the extension
    /// objects of its nested messages.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Appears in CSGameChar at tag 10. The optional counters at tags 3 and 4 are declared after the
  /// lists at tags 5 and 6, which changes nothing on the wire.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGameCharTT2")]
  public class CSGameCharTT2 : global::ProtoBuf.IExtensible
  {
    private int _level;
    private int _exp;
    /// <summary>
    /// Two read-only CSGameItem lists at tags 5 and 6. Each is never null and receives decoded
    /// entries in place.
    /// </summary>
    private readonly global::System.Collections.Generic.List<CSGameItem> _offlineProduction = new global::System.Collections.Generic.List<CSGameItem>();
    private readonly global::System.Collections.Generic.List<CSGameItem> _offlineComsumeItems = new global::System.Collections.Generic.List<CSGameItem>();
    private int _businessmanCount;
    private int _buffBuildingCount;
    /// <summary>
    /// level and exp are optional with default 0. A character at level 0 with 0 exp writes neither
    /// field.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int exp
    {
      get { return _exp; }
      set { _exp = value; }
    }
    [global::ProtoBuf.ProtoMemberAttribute(5, Name=@"offlineProduction", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CSGameItem> offlineProduction
    {
      get { return _offlineProduction; }
    }
  
    [global::ProtoBuf.ProtoMemberAttribute(6, Name=@"offlineComsumeItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CSGameItem> offlineComsumeItems
    {
      get { return _offlineComsumeItems; }
    }
  
    /// <summary>
    /// businessmanCount and buffBuildingCount are plain optional ints. Nothing here ties them to
    /// the length of any list in CSGameChar.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"businessmanCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int businessmanCount
    {
      get { return _businessmanCount; }
      set { _businessmanCount = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"buffBuildingCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int buffBuildingCount
    {
      get { return _buffBuildingCount; }
      set { _buffBuildingCount = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
#pragma warning restore CS1591, CS0612, CS3021, IDE1006
