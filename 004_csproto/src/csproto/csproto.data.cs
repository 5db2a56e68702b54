/*
 * Declares protobuf-net contracts. Two wire messages come first: a sign-in response and the sign
 * record it carries. After them comes a set of config tables, each made of a row class (the _DATA
 * suffix) with numbered required members and a table class holding a Dictionary from int id to
 * rows. Every table's AddItem casts an untyped object to its row class and calls Dictionary.Add. A
 * duplicate id throws ArgumentException and an object of another type throws InvalidCastException.
 * The wire messages implement IExtensible so unknown fields survive a read and rewrite.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace csproto
{
    /// <summary>
    /// Sign-in response carrying a result code, any item and head-icon rewards, and the updated
    /// sign record, as fields 1 to 4.
    /// </summary>
    [ProtoContract(Name=@"CSResSign")]
    [Serializable]
    public class CSResSign : ProtoBuf.IExtensible
    {
        private uint _result;
        /// <summary>
        /// The repeated fields are readonly lists built with the object and exposed without a
        /// setter. Their getters never return null, and protobuf-net fills them by adding to the
        /// existing list.
        /// </summary>
        private readonly List<csproto.CSGameItem> _ItemRewards = new List<csproto.CSGameItem>();
        private readonly List<csproto.CSHeadIcon> _HeadIconRewards = new List<csproto.CSHeadIcon>();
        /// <summary>
        /// Starts null until the setter or the deserializer assigns it.
        /// </summary>
        private csproto.CSSignRecord _SignRecord;
        
		 /// <summary>
		 /// TwosComplement writes the uint as a plain varint on the wire.
		 /// </summary>
		 [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public uint result
        {
            get { return _result; }
            set { _result = value; }
        }
				
		 /// <summary>
		 /// 奖赏项
		 /// </summary>
		 [ProtoMember(2, Name=@"ItemRewards", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<csproto.CSGameItem> ItemRewards
        {
            get { return _ItemRewards; }
        }

				
		 /// <summary>
		 /// 头像奖赏
		 /// </summary>
		 [ProtoMember(3, Name=@"HeadIconRewards", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<csproto.CSHeadIcon> HeadIconRewards
        {
            get { return _HeadIconRewards; }
        }
		
		 /// <summary>
		 /// 签到记录
		 /// </summary>
		 [ProtoMember(4, IsRequired = true, Name=@"SignRecord", DataFormat = ProtoBuf.DataFormat.Default)]
        public csproto.CSSignRecord SignRecord
        {
            get { return _SignRecord; }
            set { _SignRecord = value; }
        }
        /// <summary>
        /// Keeps wire fields that match no ProtoMember so they are written back out when the object
        /// is serialized again.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;
        
		/// <summary>
		/// Explicit interface member that protobuf-net calls. It creates the extension store only
		/// when createIfMissing is true.
		/// </summary>
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
	
    /// <summary>
    /// Sign state sent inside CSResSign. Both members are required and default to 0 until set.
    /// </summary>
    [ProtoContract(Name=@"CSSignRecord")]
    [Serializable]
    public class CSSignRecord : ProtoBuf.IExtensible
    {
        private uint _signedDays;
        private uint _lastSignTime;
        
		 /// <summary>
		 /// 已签到天数
		 /// </summary>
		 [ProtoMember(1, IsRequired = true, Name=@"signedDays", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public uint signedDays
        {
            get { return _signedDays; }
            set { _signedDays = value; }
        }
		
		 /// <summary>
		 /// 上次签到时间
		 /// </summary>
		 [ProtoMember(2, IsRequired = true, Name=@"lastSignTime", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public uint lastSignTime
        {
            get { return _lastSignTime; }
            set { _lastSignTime = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

#region UnityDataEnd

/// <summary>
/// Row of the achievement table. Without a contract name the class name is used, and the member
/// numbers fix the wire layout, so renumbering breaks data that was already serialized.
/// </summary>
[ProtoContract]
public class ACHIEVEMENT_DATA
{
    [ProtoMember(1, IsRequired = true)]
    public int ID { get; set; }
    [ProtoMember(2, IsRequired = true)]
    public string NAME { get; set; }
    [ProtoMember(3, IsRequired = true)]
    public string DESCRIPTION { get; set; }
    [ProtoMember(4, IsRequired = true)]
    public int TYPE { get; set; }
    [ProtoMember(5, IsRequired = true)]
    public string LEVEL { get; set; }
    [ProtoMember(6, IsRequired = true)]
    public int REQUIRE { get; set; }
    [ProtoMember(7, IsRequired = true)]
    public int TARGET { get; set; }
    [ProtoMember(8, IsRequired = true)]
    public int REWARD_TYPE { get; set; }
    [ProtoMember(9, IsRequired = true)]
    public int REWARD_ITEM { get; set; }
    [ProtoMember(10, IsRequired = true)]
    public int REWARD_COUNT { get; set; }
    [ProtoMember(11, IsRequired = true)]
    public string COMMENT { get; set; }
}

[ProtoContract]
public class ACHIEVEMENT
{
    /// <summary>
    /// protobuf-net writes the dictionary as repeated key/value entries under field 1. It is a
    /// public field, so callers can also edit it directly.
    /// </summary>
    [ProtoMember(1, IsRequired = true)]
    public Dictionary<int, ACHIEVEMENT_DATA> Para = new Dictionary<int, ACHIEVEMENT_DATA>();
 
    /// <summary>
    /// Takes object so a generic loader can fill any table. The caller must pass an
    /// ACHIEVEMENT_DATA and a new id.
    /// </summary>
    public void AddItem(int id, object item)
    {
        this.Para.Add(id, (ACHIEVEMENT_DATA)item);
    }
}

/// <summary>
/// Row for achievement types, with only id, name, description and comment.
/// </summary>
[ProtoContract]
public class ACHIEVEMENT_TYPE_DATA
{
    [ProtoMember(1, IsRequired = true)]
    public int ID { get; set; }
    [ProtoMember(2, IsRequired = true)]
    public string NAME { get; set; }
    [ProtoMember(3, IsRequired = true)]
    public string DESCRIPTION { get; set; }
    [ProtoMember(4, IsRequired = true)]
    public string COMMENT { get; set; }
}

[ProtoContract]
public class ACHIEVEMENT_TYPE
{
    [ProtoMember(1, IsRequired = true)]
    public Dictionary<int, ACHIEVEMENT_TYPE_DATA> Para = new Dictionary<int, ACHIEVEMENT_TYPE_DATA>();
 
    /// <summary>
    /// Same cast-and-Add pattern as ACHIEVEMENT.AddItem, for ACHIEVEMENT_TYPE_DATA rows.
    /// </summary>
    public void AddItem(int id, object item)
    {
        this.Para.Add(id, (ACHIEVEMENT_TYPE_DATA)item);
    }
}

/// <summary>
/// Row of the client constant table. Each entry carries both an int and a float value.
/// </summary>
[ProtoContract]
public class CLINET_CONST_DATA
{
    [ProtoMember(1, IsRequired = true)]
    public int ID { get; set; }
    [ProtoMember(2, IsRequired = true)]
    public string NAME { get; set; }
    [ProtoMember(3, IsRequired = true)]
    public string DESCRIPTION { get; set; }
    [ProtoMember(4, IsRequired = true)]
    public int VALUE0 { get; set; }
    /// <summary>
    /// VALUE1 is a float, so it travels as a fixed 32-bit protobuf field while the int members are
    /// varints.
    /// </summary>
    [ProtoMember(5, IsRequired = true)]
    public float VALUE1 { get; set; }
    [ProtoMember(6, IsRequired = true)]
    public string COMMENT { get; set; }
}

[ProtoContract]
public class CLINET_CONST
{
    [ProtoMember(1, IsRequired = true)]
    public Dictionary<int, CLINET_CONST_DATA> Para = new Dictionary<int, CLINET_CONST_DATA>();
 
    /// <summary>
    /// Duplicate ids throw, and any object that is not a CLINET_CONST_DATA fails the cast.
    /// </summary>
    public void AddItem(int id, object item)
    {
        this.Para.Add(id, (CLINET_CONST_DATA)item);
    }
}

/// <summary>
/// Label row holding only the four common columns.
/// </summary>
[ProtoContract]
public class COMMON_LABEL_DATA
{
    [ProtoMember(1, IsRequired = true)]
    public int ID { get; set; }
    [ProtoMember(2, IsRequired = true)]
    public string NAME { get; set; }
    [ProtoMember(3, IsRequired = true)]
    public string DESCRIPTION { get; set; }
    [ProtoMember(4, IsRequired = true)]
    public string COMMENT { get; set; }
}

[ProtoContract]
public class COMMON_LABEL
{
    [ProtoMember(1, IsRequired = true)]
    public Dictionary<int, COMMON_LABEL_DATA> Para = new Dictionary<int, COMMON_LABEL_DATA>();
 
    public void AddItem(int id, object item)
    {
        // Fills the COMMON_LABEL table keyed by row id.
        this.Para.Add(id, (COMMON_LABEL_DATA)item);
    }
}

/// <summary>
/// Game item row, adding an int TYPE and an ICON string to the common columns.
/// </summary>
[ProtoContract]
public class GAME_ITEM_DATA
{
    [ProtoMember(1, IsRequired = true)]
    public int ID { get; set; }
    [ProtoMember(2, IsRequired = true)]
    public string NAME { get; set; }
    [ProtoMember(3, IsRequired = true)]
    public string DESCRIPTION { get; set; }
    [ProtoMember(4, IsRequired = true)]
    public int TYPE { get; set; }
    [ProtoMember(5, IsRequired = true)]
    public string ICON { get; set; }
    [ProtoMember(6, IsRequired = true)]
    public string COMMENT { get; set; }
}

[ProtoContract]
public class GAME_ITEM
{
    [ProtoMember(1, IsRequired = true)]
    public Dictionary<int, GAME_ITEM_DATA> Para = new Dictionary<int, GAME_ITEM_DATA>();
 
    /// <summary>
    /// Same pattern as the other tables, for GAME_ITEM_DATA rows.
    /// </summary>
    public void AddItem(int id, object item)
    {
        this.Para.Add(id, (GAME_ITEM_DATA)item);
    }
}

/// <summary>
/// Head icon row with a type plus a spend item id and price pair.
/// </summary>
[ProtoContract]
public class HEAD_ICONS_DATA
{
    [ProtoMember(1, IsRequired = true)]
    public int ID { get; set; }
    [ProtoMember(2, IsRequired = true)]
    public string NAME { get; set; }
    [ProtoMember(3, IsRequired = true)]
    public string DESCRIPTION { get; set; }
    [ProtoMember(4, IsRequired = true)]
    public int TYPE { get; set; }
    /// <summary>
    /// SPEND_ITEM and SPEND_PRICE are separate ints, so a cost is described by an item id together
    /// with an amount.
    /// </summary>
    [ProtoMember(5, IsRequired = true)]
    public int SPEND_ITEM { get; set; }
    [ProtoMember(6, IsRequired = true)]
    public int SPEND_PRICE { get; set; }
    [ProtoMember(7, IsRequired = true)]
    public string ICON { get; set; }
    [ProtoMember(8, IsRequired = true)]
    public string COMMENT { get; set; }
}

[ProtoContract]
public class HEAD_ICONS
{
    [ProtoMember(1, IsRequired = true)]
    public Dictionary<int, HEAD_ICONS_DATA> Para = new Dictionary<int, HEAD_ICONS_DATA>();
 
    /// <summary>
    /// Inserts a HEAD_ICONS_DATA row and throws on an id already present.
    /// </summary>
    public void AddItem(int id, object item)
    {
        this.Para.Add(id, (HEAD_ICONS_DATA)item);
    }
}

/// <summary>
/// Level difficulty row with a mine count, a level time and a string BYTES column, all required.
/// </summary>
[ProtoContract]
public class LEVELS_DIFFICULTY_DATA
{
    [ProtoMember(1, IsRequired = true)]
    public int ID { get; set; }
    [ProtoMember(2, IsRequired = true)]
    public string NAME { get; set; }
    [ProtoMember(3, IsRequired = true)]
    public string DESCRIPTION { get; set; }
    [ProtoMember(4, IsRequired = true)]
    public int MINE_COUNT { get; set; }
    [ProtoMember(5, IsRequired = true)]
    public int LEVEL_TIME { get; set; }
    /// <summary>
    /// BYTES is stored as a string, not as a byte array, so any decoding is left to its readers.
    /// </summary>
    [ProtoMember(6, IsRequired = true)]
    public string BYTES { get; set; }
    [ProtoMember(7, IsRequired = true)]
    public string COMMENT { get; set; }
}

[ProtoContract]
public class LEVELS_DIFFICULTY
{
    [ProtoMember(1, IsRequired = true)]
    public Dictionary<int, LEVELS_DIFFICULTY_DATA> Para = new Dictionary<int, LEVELS_DIFFICULTY_DATA>();
 
    /// <summary>
    /// Fills LEVELS_DIFFICULTY keyed by row id.
    /// </summary>
    public void AddItem(int id, object item)
    {
        this.Para.Add(id, (LEVELS_DIFFICULTY_DATA)item);
    }
}

/// <summary>
/// Sign activity row tying a DAY number to a reward type, reward id and count.
/// </summary>
[ProtoContract]
public class SIGN_ACTIVITY_DATA
{
    [ProtoMember(1, IsRequired = true)]
    public int ID { get; set; }
    [ProtoMember(2, IsRequired = true)]
    public string NAME { get; set; }
    [ProtoMember(3, IsRequired = true)]
    public string DESCRIPTION { get; set; }
    [ProtoMember(4, IsRequired = true)]
    public int DAY { get; set; }
    [ProtoMember(5, IsRequired = true)]
    public int REWARD_TYPE { get; set; }
    [ProtoMember(6, IsRequired = true)]
    public int REWARD { get; set; }
    [ProtoMember(7, IsRequired = true)]
    public int REWARD_COUNT { get; set; }
    [ProtoMember(8, IsRequired = true)]
    public string COMMENT { get; set; }
}

[ProtoContract]
public class SIGN_ACTIVITY
{
    [ProtoMember(1, IsRequired = true)]
    public Dictionary<int, SIGN_ACTIVITY_DATA> Para = new Dictionary<int, SIGN_ACTIVITY_DATA>();
 
    public void AddItem(int id, object item)
    {
        // Same cast-and-Add pattern, for SIGN_ACTIVITY_DATA rows.
        this.Para.Add(id, (SIGN_ACTIVITY_DATA)item);
    }
}

/// <summary>
/// Localized text row carrying one string column per language next to the common columns.
/// </summary>
[ProtoContract]
public class Z_LANGUAGE_COMMON_LABEL_DESCRIPTION_DATA
{
    [ProtoMember(1, IsRequired = true)]
    public int ID { get; set; }
    [ProtoMember(2, IsRequired = true)]
    public string NAME { get; set; }
    [ProtoMember(3, IsRequired = true)]
    public string DESCRIPTION { get; set; }
    [ProtoMember(4, IsRequired = true)]
    public string SIMPLIFIED_CHINESE { get; set; }
    [ProtoMember(5, IsRequired = true)]
    public string TRADITIONAL_CHINESE { get; set; }
    [ProtoMember(6, IsRequired = true)]
    public string ENGLISH { get; set; }
}

/// <summary>
/// Table of common label text rows keyed by id.
/// </summary>
[ProtoContract]
public class Z_LANGUAGE_COMMON_LABEL_DESCRIPTION
{
    [ProtoMember(1, IsRequired = true)]
    public Dictionary<int, Z_LANGUAGE_COMMON_LABEL_DESCRIPTION_DATA> Para = new Dictionary<int, Z_LANGUAGE_COMMON_LABEL_DESCRIPTION_DATA>();
 
    public void AddItem(int id, object item)
    {
        this.Para.Add(id, (Z_LANGUAGE_COMMON_LABEL_DESCRIPTION_DATA)item);
    }
}

/// <summary>
/// Same column layout as the common label text rows, for const label text.
/// </summary>
[ProtoContract]
public class Z_LANGUAGE_CONST_LABEL_DESCRIPTION_DATA
{
    [ProtoMember(1, IsRequired = true)]
    public int ID { get; set; }
    [ProtoMember(2, IsRequired = true)]
    public string NAME { get; set; }
    [ProtoMember(3, IsRequired = true)]
    public string DESCRIPTION { get; set; }
    [ProtoMember(4, IsRequired = true)]
    public string SIMPLIFIED_CHINESE { get; set; }
    [ProtoMember(5, IsRequired = true)]
    public string TRADITIONAL_CHINESE { get; set; }
    [ProtoMember(6, IsRequired = true)]
    public string ENGLISH { get; set; }
}

/// <summary>
/// Table of const label text rows keyed by id.
/// </summary>
[ProtoContract]
public class Z_LANGUAGE_CONST_LABEL_DESCRIPTION
{
    [ProtoMember(1, IsRequired = true)]
    public Dictionary<int, Z_LANGUAGE_CONST_LABEL_DESCRIPTION_DATA> Para = new Dictionary<int, Z_LANGUAGE_CONST_LABEL_DESCRIPTION_DATA>();
 
    public void AddItem(int id, object item)
    {
        this.Para.Add(id, (Z_LANGUAGE_CONST_LABEL_DESCRIPTION_DATA)item);
    }
}

/// <summary>
/// Localized game item name row with the same layout as the other language rows.
/// </summary>
[ProtoContract]
public class Z_LANGUAGE_GAME_ITEM_NAME_DATA
{
    [ProtoMember(1, IsRequired = true)]
    public int ID { get; set; }
    [ProtoMember(2, IsRequired = true)]
    public string NAME { get; set; }
    [ProtoMember(3, IsRequired = true)]
    public string DESCRIPTION { get; set; }
    [ProtoMember(4, IsRequired = true)]
    public string SIMPLIFIED_CHINESE { get; set; }
    [ProtoMember(5, IsRequired = true)]
    public string TRADITIONAL_CHINESE { get; set; }
    [ProtoMember(6, IsRequired = true)]
    public string ENGLISH { get; set; }
}

/// <summary>
/// Table of game item name rows keyed by id.
/// </summary>
[ProtoContract]
public class Z_LANGUAGE_GAME_ITEM_NAME
{
    [ProtoMember(1, IsRequired = true)]
    public Dictionary<int, Z_LANGUAGE_GAME_ITEM_NAME_DATA> Para = new Dictionary<int, Z_LANGUAGE_GAME_ITEM_NAME_DATA>();
 
    public void AddItem(int id, object item)
    {
        // Throws InvalidCastException for any other row type and ArgumentException for an id
        // already added.
        this.Para.Add(id, (Z_LANGUAGE_GAME_ITEM_NAME_DATA)item);
    }
}

#endregion
