/*
 * Defines protobuf-net contracts for nine lookup tables: item types, custom level ranks, levels,
 * NPCs, pay entries, pets, player names, scenes and scene names. Each table pairs a container
 * class with a row class: the container holds one Dictionary from int key to row under field 1,
 * and AddItem fills it one row at a time from an untyped object. Serializing a container writes
 * every row it holds, and deserializing rebuilds the dictionary and its rows. Array-typed row
 * properties hand back an empty array instead of null, so readers can iterate them without a null
 * check.
 */
using System.Collections.Generic;

using TelmeDex;
using ProtoBuf;
using UnityEngine;

namespace TelmeDex{
    /// <summary>
    /// Container for ITEMS_TYPE_DATA rows; the whole dictionary is encoded under field number 1, so
    /// renumbering that tag makes data written before the change unreadable.
    /// </summary>
    [ProtoContract]
	public class ITEMS_TYPE {
		/// <summary>
		/// IsRequired makes protobuf-net emit the member even when it holds a default value; the
		/// dictionary is created by the field initializer, so a new container starts empty rather
		/// than null.
		/// </summary>
		[ProtoMember(1, IsRequired = true)]
		public System.Collections.Generic.Dictionary<int, ITEMS_TYPE_DATA> Para = new System.Collections.Generic.Dictionary<int, ITEMS_TYPE_DATA>();
		/// <summary>
		/// Takes the row as object so one generic loader can feed any table; the cast throws
		/// InvalidCastException for a row of another type and leaves the dictionary unchanged, and
		/// a null item casts fine and is stored as a null value. Dictionary.Add throws
		/// ArgumentException on a repeated key, so AddItem(5, a) followed by AddItem(5, b) keeps a
		/// and fails on b. The key is not compared with the row's ID.
		/// </summary>
		public void AddItem(int id, object item) { 
			Para.Add(id, (ITEMS_TYPE_DATA)item);
		}
	}

	/// <summary>
	/// Row type: every property maps to a fixed tag (1 to 6 here); existing tags must keep their
	/// numbers and types, and new properties need unused numbers.
	/// </summary>
	[ProtoContract]
	public class ITEMS_TYPE_DATA {
		private int _ID;
		[ProtoMember(1, IsRequired=true)]
		public int ID {
			get { return _ID;  } 
			set { _ID = value; }
		}

		private string _NAME;
		[ProtoMember(2, IsRequired=true)]
		public string NAME {
			get { return _NAME;  } 
			set { _NAME = value; }
		}

		private string _DESCRIPTION;
		[ProtoMember(3, IsRequired=true)]
		public string DESCRIPTION {
			get { return _DESCRIPTION;  } 
			set { _DESCRIPTION = value; }
		}

		private string _ICON;
		[ProtoMember(4, IsRequired=true)]
		public string ICON {
			get { return _ICON;  } 
			set { _ICON = value; }
		}

		/// <summary>
		/// IsRequired means a zero value here is still written to the stream rather than skipped.
		/// </summary>
		private int _SHOW_HANDBOOK;
		[ProtoMember(5, IsRequired=true)]
		public int SHOW_HANDBOOK {
			get { return _SHOW_HANDBOOK;  } 
			set { _SHOW_HANDBOOK = value; }
		}

		private string _COMMENT;
		[ProtoMember(6, IsRequired=true)]
		public string COMMENT {
			get { return _COMMENT;  } 
			set { _COMMENT = value; }
		}
	}

    /// <summary>
    /// Container for LEVELCUSTOM_RANK_TYPE_DATA rows, following the same AddItem cast and
    /// duplicate-key rules as ITEMS_TYPE.
    /// </summary>
    [ProtoContract]
	public class LEVELCUSTOM_RANK_TYPE {
		[ProtoMember(1, IsRequired = true)]
		public System.Collections.Generic.Dictionary<int, LEVELCUSTOM_RANK_TYPE_DATA> Para = new System.Collections.Generic.Dictionary<int, LEVELCUSTOM_RANK_TYPE_DATA>();
		public void AddItem(int id, object item) { 
			Para.Add(id, (LEVELCUSTOM_RANK_TYPE_DATA)item);
		}
	}

	/// <summary>
	/// Same shape as the ITEMS_TYPE_DATA row minus SHOW_HANDBOOK, so COMMENT moves down to tag 5.
	/// </summary>
	[ProtoContract]
	public class LEVELCUSTOM_RANK_TYPE_DATA {
		private int _ID;
		[ProtoMember(1, IsRequired=true)]
		public int ID {
			get { return _ID;  } 
			set { _ID = value; }
		}

		private string _NAME;
		[ProtoMember(2, IsRequired=true)]
		public string NAME {
			get { return _NAME;  } 
			set { _NAME = value; }
		}

		private string _DESCRIPTION;
		[ProtoMember(3, IsRequired=true)]
		public string DESCRIPTION {
			get { return _DESCRIPTION;  } 
			set { _DESCRIPTION = value; }
		}

		private string _ICON;
		[ProtoMember(4, IsRequired=true)]
		public string ICON {
			get { return _ICON;  } 
			set { _ICON = value; }
		}

		private string _COMMENT;
		[ProtoMember(5, IsRequired=true)]
		public string COMMENT {
			get { return _COMMENT;  } 
			set { _COMMENT = value; }
		}
	}

    /// <summary>
    /// Container for LEVELS_DATA rows; AddItem throws on a repeated key or a row of the wrong type.
    /// </summary>
    [ProtoContract]
	public class LEVELS {
		[ProtoMember(1, IsRequired = true)]
		public System.Collections.Generic.Dictionary<int, LEVELS_DATA> Para = new System.Collections.Generic.Dictionary<int, LEVELS_DATA>();
		public void AddItem(int id, object item) { 
			Para.Add(id, (LEVELS_DATA)item);
		}
	}

	/// <summary>
	/// The widest row, with tags 1 to 19; arrays at tags 10 to 15 sit between scalar fields, so tag
	/// order, not property position, fixes the layout.
	/// </summary>
	[ProtoContract]
	public class LEVELS_DATA {
		private int _ID;
		[ProtoMember(1, IsRequired=true)]
		public int ID {
			get { return _ID;  } 
			set { _ID = value; }
		}

		private string _NAME;
		[ProtoMember(2, IsRequired=true)]
		public string NAME {
			get { return _NAME;  } 
			set { _NAME = value; }
		}

		private string _DESCRIPTION;
		[ProtoMember(3, IsRequired=true)]
		public string DESCRIPTION {
			get { return _DESCRIPTION;  } 
			set { _DESCRIPTION = value; }
		}

		private string _SCENE;
		[ProtoMember(4, IsRequired=true)]
		public string SCENE {
			get { return _SCENE;  } 
			set { _SCENE = value; }
		}

		private string _BYTES;
		[ProtoMember(5, IsRequired=true)]
		public string BYTES {
			get { return _BYTES;  } 
			set { _BYTES = value; }
		}

		private string _CAMERA;
		[ProtoMember(6, IsRequired=true)]
		public string CAMERA {
			get { return _CAMERA;  } 
			set { _CAMERA = value; }
		}

		private int _REQUIRE;
		[ProtoMember(7, IsRequired=true)]
		public int REQUIRE {
			get { return _REQUIRE;  } 
			set { _REQUIRE = value; }
		}

		private int _NEED_STARS;
		[ProtoMember(8, IsRequired=true)]
		public int NEED_STARS {
			get { return _NEED_STARS;  } 
			set { _NEED_STARS = value; }
		}

		private int _REWARD_TILE;
		[ProtoMember(9, IsRequired=true)]
		public int REWARD_TILE {
			get { return _REWARD_TILE;  } 
			set { _REWARD_TILE = value; }
		}

		private int[] _REWARD_ACTION;
		[ProtoMember(10, IsRequired=true)]
		public int[] REWARD_ACTION {
			// Lazy fallback: a null backing array is replaced by a new empty array and stored, so
			// the first read creates it and later reads return that same instance until a setter
			// replaces it.
			get { if (_REWARD_ACTION == null) _REWARD_ACTION = new int[0]; return _REWARD_ACTION;  } 
			set { _REWARD_ACTION = value; }
		}

		private int[] _REWARD_SCENES;
		[ProtoMember(11, IsRequired=true)]
		public int[] REWARD_SCENES {
			get { if (_REWARD_SCENES == null) _REWARD_SCENES = new int[0]; return _REWARD_SCENES;  } 
			set { _REWARD_SCENES = value; }
		}

		private int[] _REWARD_BEHAVIOR;
		[ProtoMember(12, IsRequired=true)]
		public int[] REWARD_BEHAVIOR {
			get { if (_REWARD_BEHAVIOR == null) _REWARD_BEHAVIOR = new int[0]; return _REWARD_BEHAVIOR;  } 
			set { _REWARD_BEHAVIOR = value; }
		}

		private int[] _DIALOGUES;
		[ProtoMember(13, IsRequired=true)]
		public int[] DIALOGUES {
			get { if (_DIALOGUES == null) _DIALOGUES = new int[0]; return _DIALOGUES;  } 
			set { _DIALOGUES = value; }
		}

		private int[] _SCORE;
		[ProtoMember(14, IsRequired=true)]
		public int[] SCORE {
			get { if (_SCORE == null) _SCORE = new int[0]; return _SCORE;  } 
			set { _SCORE = value; }
		}

		private int[] _TEACHER;
		[ProtoMember(15, IsRequired=true)]
		public int[] TEACHER {
			get { if (_TEACHER == null) _TEACHER = new int[0]; return _TEACHER;  } 
			set { _TEACHER = value; }
		}

		/// <summary>
		/// Tag 16 follows the array block; a plain int read back as zero when the stream holds
		/// nothing else for it.
		/// </summary>
		private int _SELL;
		[ProtoMember(16, IsRequired=true)]
		public int SELL {
			get { return _SELL;  } 
			set { _SELL = value; }
		}

		private string _COMMENT;
		[ProtoMember(17, IsRequired=true)]
		public string COMMENT {
			get { return _COMMENT;  } 
			set { _COMMENT = value; }
		}

		// mines: the time limit and the mine count of a minesweeper level
		private int _LEVEL_TIME;
		/// <summary>
		/// Tags 18 and 19 follow COMMENT at 17, so these two fields were placed after every earlier
		/// tag and leave 1 to 17 unchanged.
		/// </summary>
		[ProtoMember(18, IsRequired=true)]
		public int LEVEL_TIME {
			get { return _LEVEL_TIME;  } 
			set { _LEVEL_TIME = value; }
		}

		private int _MINE_COUNT;
		[ProtoMember(19, IsRequired=true)]
		public int MINE_COUNT {
			get { return _MINE_COUNT;  } 
			set { _MINE_COUNT = value; }
		}
	}

    /// <summary>
    /// Container for NPC_DATA rows, with the same AddItem cast and duplicate-key rules.
    /// </summary>
    [ProtoContract]
	public class NPC {
		[ProtoMember(1, IsRequired = true)]
		public System.Collections.Generic.Dictionary<int, NPC_DATA> Para = new System.Collections.Generic.Dictionary<int, NPC_DATA>();
		public void AddItem(int id, object item) { 
			Para.Add(id, (NPC_DATA)item);
		}
	}

	/// <summary>
	/// Row with the same five-field layout as LEVELCUSTOM_RANK_TYPE_DATA, tag for tag.
	/// </summary>
	[ProtoContract]
	public class NPC_DATA {
		private int _ID;
		[ProtoMember(1, IsRequired=true)]
		public int ID {
			get { return _ID;  } 
			set { _ID = value; }
		}

		private string _NAME;
		[ProtoMember(2, IsRequired=true)]
		public string NAME {
			get { return _NAME;  } 
			set { _NAME = value; }
		}

		private string _DESCRIPTION;
		[ProtoMember(3, IsRequired=true)]
		public string DESCRIPTION {
			get { return _DESCRIPTION;  } 
			set { _DESCRIPTION = value; }
		}

		private string _ICON;
		[ProtoMember(4, IsRequired=true)]
		public string ICON {
			get { return _ICON;  } 
			set { _ICON = value; }
		}

		private string _COMMENT;
		[ProtoMember(5, IsRequired=true)]
		public string COMMENT {
			get { return _COMMENT;  } 
			set { _COMMENT = value; }
		}
	}

	/// <summary>
	/// Container for PAY_DATA rows; the int key given to AddItem is independent of the row's ID and
	/// ITEM_ID.
	/// </summary>
	[ProtoContract]
	public class PAY {
		[ProtoMember(1, IsRequired = true)]
		public System.Collections.Generic.Dictionary<int, PAY_DATA> Para = new System.Collections.Generic.Dictionary<int, PAY_DATA>();
		public void AddItem(int id, object item) { 
			Para.Add(id, (PAY_DATA)item);
		}
	}

	/// <summary>
	/// The only row here with no string field: four ints at tags 1 to 4, each written even when
	/// zero.
	/// </summary>
	[ProtoContract]
	public class PAY_DATA {
		private int _ID;
		[ProtoMember(1, IsRequired=true)]
		public int ID {
			get { return _ID;  } 
			set { _ID = value; }
		}

		private int _ITEM_ID;
		[ProtoMember(2, IsRequired=true)]
		public int ITEM_ID {
			get { return _ITEM_ID;  } 
			set { _ITEM_ID = value; }
		}

		private int _RMB;
		[ProtoMember(3, IsRequired=true)]
		public int RMB {
			get { return _RMB;  } 
			set { _RMB = value; }
		}

		private int _DIAMOND;
		[ProtoMember(4, IsRequired=true)]
		public int DIAMOND {
			get { return _DIAMOND;  } 
			set { _DIAMOND = value; }
		}
	}

    /// <summary>
    /// Container for PETS_DATA rows, with the same AddItem cast and duplicate-key rules.
    /// </summary>
    [ProtoContract]
	public class PETS {
		[ProtoMember(1, IsRequired = true)]
		public System.Collections.Generic.Dictionary<int, PETS_DATA> Para = new System.Collections.Generic.Dictionary<int, PETS_DATA>();
		public void AddItem(int id, object item) { 
			Para.Add(id, (PETS_DATA)item);
		}
	}

	[ProtoContract]
	public class PETS_DATA {
		private int _ID;
		[ProtoMember(1, IsRequired=true)]
		public int ID {
			get { return _ID;  } 
			set { _ID = value; }
		}

		private string _NAME;
		[ProtoMember(2, IsRequired=true)]
		public string NAME {
			get { return _NAME;  } 
			set { _NAME = value; }
		}

		private string _DESCRIPTION;
		[ProtoMember(3, IsRequired=true)]
		public string DESCRIPTION {
			get { return _DESCRIPTION;  } 
			set { _DESCRIPTION = value; }
		}

		private string _PREFAB;
		[ProtoMember(4, IsRequired=true)]
		public string PREFAB {
			get { return _PREFAB;  } 
			set { _PREFAB = value; }
		}

		private string _ICON;
		[ProtoMember(5, IsRequired=true)]
		public string ICON {
			get { return _ICON;  } 
			set { _ICON = value; }
		}

		private string _SPECIAL_ANIMATION;
		[ProtoMember(6, IsRequired=true)]
		public string SPECIAL_ANIMATION {
			get { return _SPECIAL_ANIMATION;  } 
			set { _SPECIAL_ANIMATION = value; }
		}

		/// <summary>
		/// Only array property in this row; the getter turns a null backing field into an empty
		/// string array, so an absent list reads as length zero.
		/// </summary>
		private string[] _IDLE_ANIMATIONS;
		[ProtoMember(7, IsRequired=true)]
		public string[] IDLE_ANIMATIONS {
			get { if (_IDLE_ANIMATIONS == null) _IDLE_ANIMATIONS = new string[0]; return _IDLE_ANIMATIONS;  } 
			set { _IDLE_ANIMATIONS = value; }
		}

		private string _COMMENT;
		[ProtoMember(8, IsRequired=true)]
		public string COMMENT {
			get { return _COMMENT;  } 
			set { _COMMENT = value; }
		}
	}

    /// <summary>
    /// Container for PLAYER_NAME_DATA rows, with the same AddItem cast and duplicate-key rules.
    /// </summary>
    [ProtoContract]
	public class PLAYER_NAME {
		[ProtoMember(1, IsRequired = true)]
		public System.Collections.Generic.Dictionary<int, PLAYER_NAME_DATA> Para = new System.Collections.Generic.Dictionary<int, PLAYER_NAME_DATA>();
		public void AddItem(int id, object item) { 
			Para.Add(id, (PLAYER_NAME_DATA)item);
		}
	}

	[ProtoContract]
	public class PLAYER_NAME_DATA {
		private int _ID;
		[ProtoMember(1, IsRequired=true)]
		public int ID {
			get { return _ID;  } 
			set { _ID = value; }
		}

		/// <summary>
		/// PRE_NAME and SUR_NAME are separate string lists at tags 2 and 3; each getter substitutes
		/// its own empty array, so one list can be empty while the other has entries.
		/// </summary>
		private string[] _PRE_NAME;
		[ProtoMember(2, IsRequired=true)]
		public string[] PRE_NAME {
			get { if (_PRE_NAME == null) _PRE_NAME = new string[0]; return _PRE_NAME;  } 
			set { _PRE_NAME = value; }
		}

		private string[] _SUR_NAME;
		[ProtoMember(3, IsRequired=true)]
		public string[] SUR_NAME {
			get { if (_SUR_NAME == null) _SUR_NAME = new string[0]; return _SUR_NAME;  } 
			set { _SUR_NAME = value; }
		}

		private string _DESCRIPTION;
		[ProtoMember(4, IsRequired=true)]
		public string DESCRIPTION {
			get { return _DESCRIPTION;  } 
			set { _DESCRIPTION = value; }
		}

		private string _COMMENT;
		[ProtoMember(5, IsRequired=true)]
		public string COMMENT {
			get { return _COMMENT;  } 
			set { _COMMENT = value; }
		}
	}

    /// <summary>
    /// Container for SCENES_DATA rows, with the same AddItem cast and duplicate-key rules.
    /// </summary>
    [ProtoContract]
	public class SCENES {
		[ProtoMember(1, IsRequired = true)]
		public System.Collections.Generic.Dictionary<int, SCENES_DATA> Para = new System.Collections.Generic.Dictionary<int, SCENES_DATA>();
		public void AddItem(int id, object item) { 
			Para.Add(id, (SCENES_DATA)item);
		}
	}

	[ProtoContract]
	public class SCENES_DATA {
		private int _ID;
		[ProtoMember(1, IsRequired=true)]
		public int ID {
			get { return _ID;  } 
			set { _ID = value; }
		}

		private string _NAME;
		[ProtoMember(2, IsRequired=true)]
		public string NAME {
			get { return _NAME;  } 
			set { _NAME = value; }
		}

		private string _DESCRIPTION;
		[ProtoMember(3, IsRequired=true)]
		public string DESCRIPTION {
			get { return _DESCRIPTION;  } 
			set { _DESCRIPTION = value; }
		}

		private string _ITEM_ICON;
		[ProtoMember(4, IsRequired=true)]
		public string ITEM_ICON {
			get { return _ITEM_ICON;  } 
			set { _ITEM_ICON = value; }
		}

		private string _ICON;
		[ProtoMember(5, IsRequired=true)]
		public string ICON {
			get { return _ICON;  } 
			set { _ICON = value; }
		}

		private int _TYPE;
		[ProtoMember(6, IsRequired=true)]
		public int TYPE {
			get { return _TYPE;  } 
			set { _TYPE = value; }
		}

		private string _SCENE;
		[ProtoMember(7, IsRequired=true)]
		public string SCENE {
			get { return _SCENE;  } 
			set { _SCENE = value; }
		}

		/// <summary>
		/// Returned as an int array of whatever length the data holds; with no values the getter
		/// yields length zero, so code indexing SIZE[0] must check Length first.
		/// </summary>
		private int[] _SIZE;
		[ProtoMember(8, IsRequired=true)]
		public int[] SIZE {
			get { if (_SIZE == null) _SIZE = new int[0]; return _SIZE;  } 
			set { _SIZE = value; }
		}

		private int _DIFFICULTY;
		[ProtoMember(9, IsRequired=true)]
		public int DIFFICULTY {
			get { return _DIFFICULTY;  } 
			set { _DIFFICULTY = value; }
		}

		private int _TILE_DEFAULT;
		[ProtoMember(10, IsRequired=true)]
		public int TILE_DEFAULT {
			get { return _TILE_DEFAULT;  } 
			set { _TILE_DEFAULT = value; }
		}

		private int _TILE_ROAD;
		[ProtoMember(11, IsRequired=true)]
		public int TILE_ROAD {
			get { return _TILE_ROAD;  } 
			set { _TILE_ROAD = value; }
		}

		private string _COMMENT;
		[ProtoMember(12, IsRequired=true)]
		public string COMMENT {
			get { return _COMMENT;  } 
			set { _COMMENT = value; }
		}
	}

    /// <summary>
    /// Container for SCENE_NAME_DATA rows, with the same AddItem cast and duplicate-key rules.
    /// </summary>
    [ProtoContract]
	public class SCENE_NAME {
		[ProtoMember(1, IsRequired = true)]
		public System.Collections.Generic.Dictionary<int, SCENE_NAME_DATA> Para = new System.Collections.Generic.Dictionary<int, SCENE_NAME_DATA>();
		public void AddItem(int id, object item) { 
			Para.Add(id, (SCENE_NAME_DATA)item);
		}
	}

	[ProtoContract]
	public class SCENE_NAME_DATA {
		private int _ID;
		[ProtoMember(1, IsRequired=true)]
		public int ID {
			get { return _ID;  } 
			set { _ID = value; }
		}

		/// <summary>
		/// Unlike the NAME of the other rows, this one is a string array; a null backing field
		/// reads back as an empty array.
		/// </summary>
		private string[] _NAME;
		[ProtoMember(2, IsRequired=true)]
		public string[] NAME {
			get { if (_NAME == null) _NAME = new string[0]; return _NAME;  } 
			set { _NAME = value; }
		}

		private string _DESCRIPTION;
		[ProtoMember(3, IsRequired=true)]
		public string DESCRIPTION {
			get { return _DESCRIPTION;  } 
			set { _DESCRIPTION = value; }
		}

		private string _COMMENT;
		[ProtoMember(4, IsRequired=true)]
		public string COMMENT {
			get { return _COMMENT;  } 
			set { _COMMENT = value; }
		}
	}



}
