/*
 * Declares configuration tables as protobuf-net contracts, one row class and one container class
 * per table. Each row class keeps every column in a private field behind a get/set property, and
 * the ProtoMember tag on the property fixes the column's position on the wire. Each container
 * holds its rows in a Para dictionary keyed by int and fills it through AddItem, which takes an
 * untyped object and casts it to the row type. Array columns are created lazily in their getters,
 * so callers never get null back from them.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Object = System.Object;
using ProtoBuf;
		

/// <summary>
/// Row of the scene-type table. Tags 1 to 5 are all required, so protobuf-net writes each one even
/// when it holds its default value, 0 for ints and null for strings.
/// </summary>
[ProtoBuf.ProtoContract()]
public class SCENE_TYPE_DATA
{		
	/// <summary>
	/// Tag numbers, not field names, decide which stored value lands in which property, so renaming
	/// a property is harmless but renumbering a tag breaks data already written.
	/// </summary>
	private int _ID;
	[ProtoBuf.ProtoMember(1, IsRequired=true)]
	public int ID
	{
		get{return _ID;}
		set{_ID = value;}
	}
	private string _NAME;
	[ProtoBuf.ProtoMember(2, IsRequired=true)]
	public string NAME
	{
		get{return _NAME;}
		set{_NAME = value;}
	}
	private string _DESCRIPTION;
	[ProtoBuf.ProtoMember(3, IsRequired=true)]
	public string DESCRIPTION
	{
		get{return _DESCRIPTION;}
		set{_DESCRIPTION = value;}
	}
	private string _ICON;
	[ProtoBuf.ProtoMember(4, IsRequired=true)]
	public string ICON
	{
		get{return _ICON;}
		set{_ICON = value;}
	}
	private string _COMMENT;
	[ProtoBuf.ProtoMember(5, IsRequired=true)]
	public string COMMENT
	{
		get{return _COMMENT;}
		set{_COMMENT = value;}
	}
}

[ProtoBuf.ProtoContract()]
public class SCENE_TYPE
{		
	/// <summary>
	/// The whole table goes on the wire as tag 1, a map of int keys to rows; a SCENE_TYPE with no
	/// rows still starts with an empty dictionary rather than null.
	/// </summary>
	[ProtoBuf.ProtoMember(1, IsRequired=true)]
	public Dictionary<int, SCENE_TYPE_DATA> Para = new Dictionary<int, SCENE_TYPE_DATA>();
    /// <summary>
    /// The key is the id argument, not the row's ID property; nothing here checks that the two
    /// match.
    /// </summary>
    public void AddItem(int id, Object item)
    {
        // Dictionary.Add throws ArgumentException on a repeated key, so AddItem(7, a) followed by
        // AddItem(7, b) fails and leaves a in place. An object of any other type fails the cast
        // with InvalidCastException before anything is added.
        Para.Add(id, (SCENE_TYPE_DATA)item);
    }
}
	
/// <summary>
/// Row of the shop table: tags 1 to 10 are required columns, while tag 11 and tags 12 to 14 are
/// optional.
/// </summary>
[ProtoBuf.ProtoContract()]
public class SHOP_DATA
{		
	private int _ID;
	[ProtoBuf.ProtoMember(1, IsRequired=true)]
	public int ID
	{
		get{return _ID;}
		set{_ID = value;}
	}
	private string _NAME;
	[ProtoBuf.ProtoMember(2, IsRequired=true)]
	public string NAME
	{
		get{return _NAME;}
		set{_NAME = value;}
	}
	private string _DESCRIPTION;
	[ProtoBuf.ProtoMember(3, IsRequired=true)]
	public string DESCRIPTION
	{
		get{return _DESCRIPTION;}
		set{_DESCRIPTION = value;}
	}
	private int _TYPE;
	[ProtoBuf.ProtoMember(4, IsRequired=true)]
	public int TYPE
	{
		get{return _TYPE;}
		set{_TYPE = value;}
	}
	private int _REWARD;
	[ProtoBuf.ProtoMember(5, IsRequired=true)]
	public int REWARD
	{
		get{return _REWARD;}
		set{_REWARD = value;}
	}
	private int _SPEND_ITEM;
	[ProtoBuf.ProtoMember(6, IsRequired=true)]
	public int SPEND_ITEM
	{
		get{return _SPEND_ITEM;}
		set{_SPEND_ITEM = value;}
	}
	private int _PRICE;
	[ProtoBuf.ProtoMember(7, IsRequired=true)]
	public int PRICE
	{
		get{return _PRICE;}
		set{_PRICE = value;}
	}
	private int _DISCOUNT_PRICE;
	[ProtoBuf.ProtoMember(8, IsRequired=true)]
	public int DISCOUNT_PRICE
	{
		get{return _DISCOUNT_PRICE;}
		set{_DISCOUNT_PRICE = value;}
	}
	private int _SELL;
	[ProtoBuf.ProtoMember(9, IsRequired=true)]
	public int SELL
	{
		get{return _SELL;}
		set{_SELL = value;}
	}
	private string _COMMENT;
	[ProtoBuf.ProtoMember(10, IsRequired=true)]
	public string COMMENT
	{
		get{return _COMMENT;}
		set{_COMMENT = value;}
	}
	// puzzle: the store's product type (Unity IAP ProductType: 0 consumable, 1 non-consumable, 2 subscription), read by Purchaser
	private int _PRODUCT_TYPE;
	/// <summary>
	/// IsRequired=false means a value of 0 is not written, and a missing tag 11 reads back as 0.
	/// </summary>
	[ProtoBuf.ProtoMember(11, IsRequired=false)]
	public int PRODUCT_TYPE
	{
		get{return _PRODUCT_TYPE;}
		set{_PRODUCT_TYPE = value;}
	}
	// town: the columns the town builder reads (tags from 12; 11 is PRODUCT_TYPE of the shop)
	private int _ITEM_ID;
	/// <summary>
	/// With no IsRequired setting these tags are optional as well, so any column left at 0 is
	/// omitted from the output and comes back as 0.
	/// </summary>
	[ProtoBuf.ProtoMember(12)]
	public int ITEM_ID
	{
		get{return _ITEM_ID;}
		set{_ITEM_ID = value;}
	}
	private int _NEED_ITEM_ID;
	[ProtoBuf.ProtoMember(13)]
	public int NEED_ITEM_ID
	{
		get{return _NEED_ITEM_ID;}
		set{_NEED_ITEM_ID = value;}
	}
	private int _NEED_ITEM_COUNT;
	[ProtoBuf.ProtoMember(14)]
	public int NEED_ITEM_COUNT
	{
		get{return _NEED_ITEM_COUNT;}
		set{_NEED_ITEM_COUNT = value;}
	}
}

/// <summary>
/// Container for SHOP_DATA rows, filled and serialized the same way as SCENE_TYPE.
/// </summary>
[ProtoBuf.ProtoContract()]
public class SHOP
{		
	[ProtoBuf.ProtoMember(1, IsRequired=true)]
	public Dictionary<int, SHOP_DATA> Para = new Dictionary<int, SHOP_DATA>();
    /// <summary>
    /// Same contract as the other AddItem methods: the caller picks the key, a repeated key throws,
    /// and an object that is not a SHOP_DATA throws on the cast.
    /// </summary>
    public void AddItem(int id, Object item)
    {
        Para.Add(id, (SHOP_DATA)item);
    }
}
	
/// <summary>
/// Row of the shop-type table; the five required columns match the scene-type row, and one optional
/// string is added after them.
/// </summary>
[ProtoBuf.ProtoContract()]
public class SHOP_TYPE_DATA
{		
	private int _ID;
	[ProtoBuf.ProtoMember(1, IsRequired=true)]
	public int ID
	{
		get{return _ID;}
		set{_ID = value;}
	}
	private string _NAME;
	[ProtoBuf.ProtoMember(2, IsRequired=true)]
	public string NAME
	{
		get{return _NAME;}
		set{_NAME = value;}
	}
	private string _DESCRIPTION;
	[ProtoBuf.ProtoMember(3, IsRequired=true)]
	public string DESCRIPTION
	{
		get{return _DESCRIPTION;}
		set{_DESCRIPTION = value;}
	}
	private string _ICON;
	[ProtoBuf.ProtoMember(4, IsRequired=true)]
	public string ICON
	{
		get{return _ICON;}
		set{_ICON = value;}
	}
	private string _COMMENT;
	[ProtoBuf.ProtoMember(5, IsRequired=true)]
	public string COMMENT
	{
		get{return _COMMENT;}
		set{_COMMENT = value;}
	}
	// town: the column the town builder reads
	private string _ATLAS;
	/// <summary>
	/// Optional string: a null ATLAS is not written and reads back as null.
	/// </summary>
	[ProtoBuf.ProtoMember(6)]
	public string ATLAS
	{
		get{return _ATLAS;}
		set{_ATLAS = value;}
	}
}

[ProtoBuf.ProtoContract()]
public class SHOP_TYPE
{		
	[ProtoBuf.ProtoMember(1, IsRequired=true)]
	public Dictionary<int, SHOP_TYPE_DATA> Para = new Dictionary<int, SHOP_TYPE_DATA>();
    /// <summary>
    /// Casts to SHOP_TYPE_DATA and inserts under id; duplicates throw from Dictionary.Add.
    /// </summary>
    public void AddItem(int id, Object item)
    {
        Para.Add(id, (SHOP_TYPE_DATA)item);
    }
}
	
/// <summary>
/// Row of the success-conditions table; every column from 1 to 9 is required.
/// </summary>
[ProtoBuf.ProtoContract()]
public class SUCCESS_CONDITIONS_DATA
{		
	private int _ID;
	[ProtoBuf.ProtoMember(1, IsRequired=true)]
	public int ID
	{
		get{return _ID;}
		set{_ID = value;}
	}
	private string _NAME;
	[ProtoBuf.ProtoMember(2, IsRequired=true)]
	public string NAME
	{
		get{return _NAME;}
		set{_NAME = value;}
	}
	private string _DESCRIPTION;
	[ProtoBuf.ProtoMember(3, IsRequired=true)]
	public string DESCRIPTION
	{
		get{return _DESCRIPTION;}
		set{_DESCRIPTION = value;}
	}
	private int _TYPE;
	[ProtoBuf.ProtoMember(4, IsRequired=true)]
	public int TYPE
	{
		get{return _TYPE;}
		set{_TYPE = value;}
	}
	/// <summary>
	/// Int array column: protobuf-net stores it as a repeated field, so an empty array and a
	/// missing tag look the same when the data is read back.
	/// </summary>
	private int[] _OBJECT_ID;
	[ProtoBuf.ProtoMember(5, IsRequired=true)]
	public int[] OBJECT_ID
	{
		// The getter swaps a null field for a new zero-length array and keeps it, so later reads
		// return that same instance and callers can loop over it without a null check.
		get{if (_OBJECT_ID == null) _OBJECT_ID = new int[0];
			return _OBJECT_ID;}
		set{_OBJECT_ID = value;}
	}
	private string _ICON;
	[ProtoBuf.ProtoMember(6, IsRequired=true)]
	public string ICON
	{
		get{return _ICON;}
		set{_ICON = value;}
	}
	private string _SUCCESS_MESSAGE;
	[ProtoBuf.ProtoMember(7, IsRequired=true)]
	public string SUCCESS_MESSAGE
	{
		get{return _SUCCESS_MESSAGE;}
		set{_SUCCESS_MESSAGE = value;}
	}
	private string _FAILED_MESSAGE;
	[ProtoBuf.ProtoMember(8, IsRequired=true)]
	public string FAILED_MESSAGE
	{
		get{return _FAILED_MESSAGE;}
		set{_FAILED_MESSAGE = value;}
	}
	private string _COMMENT;
	[ProtoBuf.ProtoMember(9, IsRequired=true)]
	public string COMMENT
	{
		get{return _COMMENT;}
		set{_COMMENT = value;}
	}
}

/// <summary>
/// Container for SUCCESS_CONDITIONS_DATA rows keyed by the id given to AddItem.
/// </summary>
[ProtoBuf.ProtoContract()]
public class SUCCESS_CONDITIONS
{		
	[ProtoBuf.ProtoMember(1, IsRequired=true)]
	public Dictionary<int, SUCCESS_CONDITIONS_DATA> Para = new Dictionary<int, SUCCESS_CONDITIONS_DATA>();
    public void AddItem(int id, Object item)
    {
        Para.Add(id, (SUCCESS_CONDITIONS_DATA)item);
    }
}
	
/// <summary>
/// Row of the teacher table. Tags 1 to 8 are required and tags 9 to 29 are optional, so a new
/// column has to take an unused tag such as 30 to keep existing data readable.
/// </summary>
[ProtoBuf.ProtoContract()]
public class TEACHER_DATA
{		
	private int _ID;
	[ProtoBuf.ProtoMember(1, IsRequired=true)]
	public int ID
	{
		get{return _ID;}
		set{_ID = value;}
	}
	private string _DESCRIPTION;
	[ProtoBuf.ProtoMember(2, IsRequired=true)]
	public string DESCRIPTION
	{
		get{return _DESCRIPTION;}
		set{_DESCRIPTION = value;}
	}
	private int _TEACH_TYPE;
	[ProtoBuf.ProtoMember(3, IsRequired=true)]
	public int TEACH_TYPE
	{
		get{return _TEACH_TYPE;}
		set{_TEACH_TYPE = value;}
	}
	/// <summary>
	/// Lazily empty array, like OBJECT_ID: reading TEACH_PARAMS on a row whose data held no values
	/// gives a length-0 array.
	/// </summary>
	private int[] _TEACH_PARAMS;
	[ProtoBuf.ProtoMember(4, IsRequired=true)]
	public int[] TEACH_PARAMS
	{
		get{if (_TEACH_PARAMS == null) _TEACH_PARAMS = new int[0];
			return _TEACH_PARAMS;}
		set{_TEACH_PARAMS = value;}
	}
	private string _COMMENT;
	[ProtoBuf.ProtoMember(5, IsRequired=true)]
	public string COMMENT
	{
		get{return _COMMENT;}
		set{_COMMENT = value;}
	}
	private int _SCENE;
	[ProtoBuf.ProtoMember(6, IsRequired=true)]
	public int SCENE
	{
		get{return _SCENE;}
		set{_SCENE = value;}
	}
	private int _LEVEL;
	[ProtoBuf.ProtoMember(7, IsRequired=true)]
	public int LEVEL
	{
		get{return _LEVEL;}
		set{_LEVEL = value;}
	}
	private int _PRE_ID;
	[ProtoBuf.ProtoMember(8, IsRequired=true)]
	public int PRE_ID
	{
		get{return _PRE_ID;}
		set{_PRE_ID = value;}
	}
	// town: the columns the town builder reads (tags from 9)
	private int _NEXT_ID;
	/// <summary>
	/// Optional int: a NEXT_ID of 0 is left out when written, so 0 and "not set" cannot be told
	/// apart once the data is read back.
	/// </summary>
	[ProtoBuf.ProtoMember(9)]
	public int NEXT_ID
	{
		get{return _NEXT_ID;}
		set{_NEXT_ID = value;}
	}
	/// <summary>
	/// POSITION can come back with any length, including 0, because the contract does not fix an
	/// element count; callers should check Length before indexing.
	/// </summary>
	private int[] _POSITION;
	[ProtoBuf.ProtoMember(10)]
	public int[] POSITION
	{
		get{if (_POSITION == null) _POSITION = new int[0];
			return _POSITION;}
		set{_POSITION = value;}
	}
	private int _TYPE;
	[ProtoBuf.ProtoMember(11)]
	public int TYPE
	{
		get{return _TYPE;}
		set{_TYPE = value;}
	}
	private int _BUILDING_TYPE_ID;
	[ProtoBuf.ProtoMember(12)]
	public int BUILDING_TYPE_ID
	{
		get{return _BUILDING_TYPE_ID;}
		set{_BUILDING_TYPE_ID = value;}
	}
	private int _POPOUT_TYPE;
	[ProtoBuf.ProtoMember(13)]
	public int POPOUT_TYPE
	{
		get{return _POPOUT_TYPE;}
		set{_POPOUT_TYPE = value;}
	}
	private int[] _OPEN_FUNC;
	[ProtoBuf.ProtoMember(14)]
	public int[] OPEN_FUNC
	{
		get{if (_OPEN_FUNC == null) _OPEN_FUNC = new int[0];
			return _OPEN_FUNC;}
		set{_OPEN_FUNC = value;}
	}
	private int _OPTION1_NEXT_ID;
	[ProtoBuf.ProtoMember(15)]
	public int OPTION1_NEXT_ID
	{
		get{return _OPTION1_NEXT_ID;}
		set{_OPTION1_NEXT_ID = value;}
	}
	/// <summary>
	/// Optional string column; null is not written and reads back as null.
	/// </summary>
	private string _OPTION1_TXT;
	[ProtoBuf.ProtoMember(16)]
	public string OPTION1_TXT
	{
		get{return _OPTION1_TXT;}
		set{_OPTION1_TXT = value;}
	}
	private int _OPTION2_NEXT_ID;
	[ProtoBuf.ProtoMember(17)]
	public int OPTION2_NEXT_ID
	{
		get{return _OPTION2_NEXT_ID;}
		set{_OPTION2_NEXT_ID = value;}
	}
	private string _OPTION2_TXT;
	[ProtoBuf.ProtoMember(18)]
	public string OPTION2_TXT
	{
		get{return _OPTION2_TXT;}
		set{_OPTION2_TXT = value;}
	}
	/// <summary>
	/// DIALOG_REWARD_ID and DIALOG_REWARD_COUNT are separate arrays, and nothing here checks that
	/// they have the same length.
	/// </summary>
	private int[] _DIALOG_REWARD_ID;
	[ProtoBuf.ProtoMember(19)]
	public int[] DIALOG_REWARD_ID
	{
		get{if (_DIALOG_REWARD_ID == null) _DIALOG_REWARD_ID = new int[0];
			return _DIALOG_REWARD_ID;}
		set{_DIALOG_REWARD_ID = value;}
	}
	private int[] _DIALOG_REWARD_COUNT;
	[ProtoBuf.ProtoMember(20)]
	public int[] DIALOG_REWARD_COUNT
	{
		get{if (_DIALOG_REWARD_COUNT == null) _DIALOG_REWARD_COUNT = new int[0];
			return _DIALOG_REWARD_COUNT;}
		set{_DIALOG_REWARD_COUNT = value;}
	}
	private string _MISSION_NAME;
	[ProtoBuf.ProtoMember(21)]
	public string MISSION_NAME
	{
		get{return _MISSION_NAME;}
		set{_MISSION_NAME = value;}
	}
	private string _MISSION_DESC;
	[ProtoBuf.ProtoMember(22)]
	public string MISSION_DESC
	{
		get{return _MISSION_DESC;}
		set{_MISSION_DESC = value;}
	}
	private int _MISSION_TYPE;
	[ProtoBuf.ProtoMember(23)]
	public int MISSION_TYPE
	{
		get{return _MISSION_TYPE;}
		set{_MISSION_TYPE = value;}
	}
	private int _MISSION_PROGRESS;
	[ProtoBuf.ProtoMember(24)]
	public int MISSION_PROGRESS
	{
		get{return _MISSION_PROGRESS;}
		set{_MISSION_PROGRESS = value;}
	}
	private int _MISSION_BUILDING_ID;
	[ProtoBuf.ProtoMember(25)]
	public int MISSION_BUILDING_ID
	{
		get{return _MISSION_BUILDING_ID;}
		set{_MISSION_BUILDING_ID = value;}
	}
	private int _MISSION_OPEN_BRIEFCASE_ID;
	[ProtoBuf.ProtoMember(26)]
	public int MISSION_OPEN_BRIEFCASE_ID
	{
		get{return _MISSION_OPEN_BRIEFCASE_ID;}
		set{_MISSION_OPEN_BRIEFCASE_ID = value;}
	}
	/// <summary>
	/// Another lazily empty array column; an unset harvest list reads as a zero-length array, not
	/// null.
	/// </summary>
	private int[] _MISSION_HARVEST_ITEM;
	[ProtoBuf.ProtoMember(27)]
	public int[] MISSION_HARVEST_ITEM
	{
		get{if (_MISSION_HARVEST_ITEM == null) _MISSION_HARVEST_ITEM = new int[0];
			return _MISSION_HARVEST_ITEM;}
		set{_MISSION_HARVEST_ITEM = value;}
	}
	/// <summary>
	/// MISSION_REWARD_ID and MISSION_REWARD_COUNT are stored independently under tags 28 and 29,
	/// with no length check between them.
	/// </summary>
	private int[] _MISSION_REWARD_ID;
	[ProtoBuf.ProtoMember(28)]
	public int[] MISSION_REWARD_ID
	{
		get{if (_MISSION_REWARD_ID == null) _MISSION_REWARD_ID = new int[0];
			return _MISSION_REWARD_ID;}
		set{_MISSION_REWARD_ID = value;}
	}
	private int[] _MISSION_REWARD_COUNT;
	[ProtoBuf.ProtoMember(29)]
	public int[] MISSION_REWARD_COUNT
	{
		get{if (_MISSION_REWARD_COUNT == null) _MISSION_REWARD_COUNT = new int[0];
			return _MISSION_REWARD_COUNT;}
		set{_MISSION_REWARD_COUNT = value;}
	}
}

/// <summary>
/// Container for TEACHER_DATA rows; the whole table is serialized as the Para map under tag 1.
/// </summary>
[ProtoBuf.ProtoContract()]
public class TEACHER
{		
	[ProtoBuf.ProtoMember(1, IsRequired=true)]
	public Dictionary<int, TEACHER_DATA> Para = new Dictionary<int, TEACHER_DATA>();
    /// <summary>
    /// Casts item to TEACHER_DATA and adds it under id; a repeated id throws and leaves the
    /// existing row unchanged.
    /// </summary>
    public void AddItem(int id, Object item)
    {
        Para.Add(id, (TEACHER_DATA)item);
    }
}
	
/// <summary>
/// Row of the teacher-arena table; all five columns are required, including the int array under tag
/// 4.
/// </summary>
[ProtoBuf.ProtoContract()]
public class TEACHER_ARENA_DATA
{		
	private int _ID;
	[ProtoBuf.ProtoMember(1, IsRequired=true)]
	public int ID
	{
		get{return _ID;}
		set{_ID = value;}
	}
	private string _NAME;
	[ProtoBuf.ProtoMember(2, IsRequired=true)]
	public string NAME
	{
		get{return _NAME;}
		set{_NAME = value;}
	}
	private string _DESCRIPTION;
	[ProtoBuf.ProtoMember(3, IsRequired=true)]
	public string DESCRIPTION
	{
		get{return _DESCRIPTION;}
		set{_DESCRIPTION = value;}
	}
	/// <summary>
	/// The getter never returns null: a null field becomes an empty array on first read and stays
	/// that way.
	/// </summary>
	private int[] _TEACHER;
	[ProtoBuf.ProtoMember(4, IsRequired=true)]
	public int[] TEACHER
	{
		get{if (_TEACHER == null) _TEACHER = new int[0];
			return _TEACHER;}
		set{_TEACHER = value;}
	}
	private string _COMMENT;
	[ProtoBuf.ProtoMember(5, IsRequired=true)]
	public string COMMENT
	{
		get{return _COMMENT;}
		set{_COMMENT = value;}
	}
}

/// <summary>
/// Container for TEACHER_ARENA_DATA rows keyed by the caller's id.
/// </summary>
[ProtoBuf.ProtoContract()]
public class TEACHER_ARENA
{		
	[ProtoBuf.ProtoMember(1, IsRequired=true)]
	public Dictionary<int, TEACHER_ARENA_DATA> Para = new Dictionary<int, TEACHER_ARENA_DATA>();
    public void AddItem(int id, Object item)
    {
        Para.Add(id, (TEACHER_ARENA_DATA)item);
    }
}
	
/// <summary>
/// Row of the tile-behavior-prefab table: fifteen required columns, mostly strings, with ints under
/// tags 1, 4 and 6.
/// </summary>
[ProtoBuf.ProtoContract()]
public class TILE_BEHAVIOR_PREFAB_DATA
{		
	private int _ID;
	[ProtoBuf.ProtoMember(1, IsRequired=true)]
	public int ID
	{
		get{return _ID;}
		set{_ID = value;}
	}
	private string _NAME;
	[ProtoBuf.ProtoMember(2, IsRequired=true)]
	public string NAME
	{
		get{return _NAME;}
		set{_NAME = value;}
	}
	private string _DESCRIPTION;
	[ProtoBuf.ProtoMember(3, IsRequired=true)]
	public string DESCRIPTION
	{
		get{return _DESCRIPTION;}
		set{_DESCRIPTION = value;}
	}
	private int _TYPE;
	[ProtoBuf.ProtoMember(4, IsRequired=true)]
	public int TYPE
	{
		get{return _TYPE;}
		set{_TYPE = value;}
	}
	/// <summary>
	/// Required string columns such as this one are written even when null is their value, and a
	/// null string stays null on reads.
	/// </summary>
	private string _ICON_REWARD;
	[ProtoBuf.ProtoMember(5, IsRequired=true)]
	public string ICON_REWARD
	{
		get{return _ICON_REWARD;}
		set{_ICON_REWARD = value;}
	}
	private int _ICON_TYPE;
	[ProtoBuf.ProtoMember(6, IsRequired=true)]
	public int ICON_TYPE
	{
		get{return _ICON_TYPE;}
		set{_ICON_TYPE = value;}
	}
	private string _ICON;
	[ProtoBuf.ProtoMember(7, IsRequired=true)]
	public string ICON
	{
		get{return _ICON;}
		set{_ICON = value;}
	}
	private string _ICON_MAPEDITOR;
	[ProtoBuf.ProtoMember(8, IsRequired=true)]
	public string ICON_MAPEDITOR
	{
		get{return _ICON_MAPEDITOR;}
		set{_ICON_MAPEDITOR = value;}
	}
	private string _PREFAB;
	[ProtoBuf.ProtoMember(9, IsRequired=true)]
	public string PREFAB
	{
		get{return _PREFAB;}
		set{_PREFAB = value;}
	}
	private string _FX_HIT;
	[ProtoBuf.ProtoMember(10, IsRequired=true)]
	public string FX_HIT
	{
		get{return _FX_HIT;}
		set{_FX_HIT = value;}
	}
	private string _FX_DEAD;
	[ProtoBuf.ProtoMember(11, IsRequired=true)]
	public string FX_DEAD
	{
		get{return _FX_DEAD;}
		set{_FX_DEAD = value;}
	}
	private string _SOUND_HIT;
	[ProtoBuf.ProtoMember(12, IsRequired=true)]
	public string SOUND_HIT
	{
		get{return _SOUND_HIT;}
		set{_SOUND_HIT = value;}
	}
	private string _SOUND_DEAD;
	[ProtoBuf.ProtoMember(13, IsRequired=true)]
	public string SOUND_DEAD
	{
		get{return _SOUND_DEAD;}
		set{_SOUND_DEAD = value;}
	}
	private string _INTERACTION_INFO;
	[ProtoBuf.ProtoMember(14, IsRequired=true)]
	public string INTERACTION_INFO
	{
		get{return _INTERACTION_INFO;}
		set{_INTERACTION_INFO = value;}
	}
	private string _COMMENT;
	[ProtoBuf.ProtoMember(15, IsRequired=true)]
	public string COMMENT
	{
		get{return _COMMENT;}
		set{_COMMENT = value;}
	}
}

/// <summary>
/// Container for TILE_BEHAVIOR_PREFAB_DATA rows; AddItem throws on a repeated id or on an object of
/// another type.
/// </summary>
[ProtoBuf.ProtoContract()]
public class TILE_BEHAVIOR_PREFAB
{		
	[ProtoBuf.ProtoMember(1, IsRequired=true)]
	public Dictionary<int, TILE_BEHAVIOR_PREFAB_DATA> Para = new Dictionary<int, TILE_BEHAVIOR_PREFAB_DATA>();
    public void AddItem(int id, Object item)
    {
        Para.Add(id, (TILE_BEHAVIOR_PREFAB_DATA)item);
    }
}
	
/// <summary>
/// Row of the tile-prefab table with ten required columns; its int columns default to 0 when a row
/// is built in code and a column is never set.
/// </summary>
[ProtoBuf.ProtoContract()]
public class TILE_PREFAB_DATA
{		
	private int _ID;
	[ProtoBuf.ProtoMember(1, IsRequired=true)]
	public int ID
	{
		get{return _ID;}
		set{_ID = value;}
	}
	private string _NAME;
	[ProtoBuf.ProtoMember(2, IsRequired=true)]
	public string NAME
	{
		get{return _NAME;}
		set{_NAME = value;}
	}
	private string _DESCRIPTION;
	[ProtoBuf.ProtoMember(3, IsRequired=true)]
	public string DESCRIPTION
	{
		get{return _DESCRIPTION;}
		set{_DESCRIPTION = value;}
	}
	private int _TYPE;
	[ProtoBuf.ProtoMember(4, IsRequired=true)]
	public int TYPE
	{
		get{return _TYPE;}
		set{_TYPE = value;}
	}
	private int _SCENE_TYPE;
	[ProtoBuf.ProtoMember(5, IsRequired=true)]
	public int SCENE_TYPE
	{
		get{return _SCENE_TYPE;}
		set{_SCENE_TYPE = value;}
	}
	private int _ICON_TYPE;
	[ProtoBuf.ProtoMember(6, IsRequired=true)]
	public int ICON_TYPE
	{
		get{return _ICON_TYPE;}
		set{_ICON_TYPE = value;}
	}
	private int _HANDBOOK_TYPE;
	[ProtoBuf.ProtoMember(7, IsRequired=true)]
	public int HANDBOOK_TYPE
	{
		get{return _HANDBOOK_TYPE;}
		set{_HANDBOOK_TYPE = value;}
	}
	private string _PREFAB_PATH;
	[ProtoBuf.ProtoMember(8, IsRequired=true)]
	public string PREFAB_PATH
	{
		get{return _PREFAB_PATH;}
		set{_PREFAB_PATH = value;}
	}
	private string _ICON;
	[ProtoBuf.ProtoMember(9, IsRequired=true)]
	public string ICON
	{
		get{return _ICON;}
		set{_ICON = value;}
	}
	private string _COMMENT;
	[ProtoBuf.ProtoMember(10, IsRequired=true)]
	public string COMMENT
	{
		get{return _COMMENT;}
		set{_COMMENT = value;}
	}
}

/// <summary>
/// Container for TILE_PREFAB_DATA rows, filled through AddItem and serialized as the Para map under
/// tag 1.
/// </summary>
[ProtoBuf.ProtoContract()]
public class TILE_PREFAB
{		
	[ProtoBuf.ProtoMember(1, IsRequired=true)]
	public Dictionary<int, TILE_PREFAB_DATA> Para = new Dictionary<int, TILE_PREFAB_DATA>();
    /// <summary>
    /// Same rule as the other containers: the cast runs before the insert, so a wrong type adds
    /// nothing, and a repeated id throws from Dictionary.Add.
    /// </summary>
    public void AddItem(int id, Object item)
    {
        Para.Add(id, (TILE_PREFAB_DATA)item);
    }
}
