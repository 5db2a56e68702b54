/*
 * Defines protobuf-net contracts for a set of keyed data tables. Each table pairs a row class that
 * holds one record's fields with a table class that maps an int id to such a row. Rows enter a
 * table one at a time through its AddItem, which casts an untyped object to the row type and
 * inserts it under the given id; serialization then writes the whole dictionary as field 1 of the
 * table message. Every member is marked IsRequired, so protobuf-net writes scalar values even when
 * they equal their default, such as 0. Array-valued row fields are backed by private fields whose
 * getters return an empty array in place of null.
 */
using System.Collections.Generic;

using ProtoBuf;

/// <summary>
/// One row of the CONTINUE_MISSION table. Tags 1 through 28 identify each field on the wire, so
/// changing a number or giving a used number to another field makes previously encoded data decode
/// into the wrong members.
/// </summary>
[ProtoContract]
public class CONTINUE_MISSION_DATA
{
    /// <summary>
    /// Kept apart from the dictionary key passed to CONTINUE_MISSION.AddItem; nothing here checks
    /// that the two values agree.
    /// </summary>
    [ProtoMember(1, IsRequired = true)]
    public int ID { set; get; }

    [ProtoMember(2, IsRequired = true)]
    public string NAME { set; get; }

    [ProtoMember(3, IsRequired = true)]
    public string DESCRIPTION { set; get; }

    [ProtoMember(4, IsRequired = true)]
    public int KIND_ID { set; get; }

    [ProtoMember(5, IsRequired = true)]
    public int UNLOCK_TYPE { set; get; }

    [ProtoMember(6, IsRequired = true)]
    public int UNLOCK_BUILDING_ID { set; get; }

    [ProtoMember(7, IsRequired = true)]
    public int UNLOCK_BUSINESSMAN_ID { set; get; }

    [ProtoMember(8, IsRequired = true)]
    public int UNLOCK_FUNC { set; get; }

    [ProtoMember(9, IsRequired = true)]
    public int NEXT_ID { set; get; }

    [ProtoMember(10, IsRequired = true)]
    public int TYPE { set; get; }

    [ProtoMember(11, IsRequired = true)]
    public int SORT { set; get; }

    [ProtoMember(12, IsRequired = true)]
    public int BUILDING_ID { set; get; }

    /// <summary>
    /// Backing field for HARVEST_ITEM; it stays null until the getter first runs or a value is
    /// assigned.
    /// </summary>
    private int[] _HARVEST_ITEM;
    [ProtoMember(13, IsRequired = true)]
    public int[] HARVEST_ITEM {
        get {
            // A repeated field with no elements puts nothing on the wire, so decoding may never
            // call the setter. This check gives readers a zero-length array instead of null, and
            // later calls return that same array instance, so changes made to its elements are
            // seen by every later reader.
            if (_HARVEST_ITEM == null) {
                _HARVEST_ITEM = new int[0];
            }
            return _HARVEST_ITEM;
        }
        set {
            // Assigning null is accepted; the next get replaces it with a new empty array.
            _HARVEST_ITEM = value;
        }
    }

    [ProtoMember(14, IsRequired = true)]
    public int EQUIPMENT_ID { set; get; }

    [ProtoMember(15, IsRequired = true)]
    public int MARKET_TIEMS { set; get; }

    [ProtoMember(16, IsRequired = true)]
    public int RAGE_TIMES { set; get; }

    [ProtoMember(17, IsRequired = true)]
    public int ORDER_TIMES { set; get; }

    [ProtoMember(18, IsRequired = true)]
    public int BUSINESSMAN_ID { set; get; }

    [ProtoMember(19, IsRequired = true)]
    public int REMOVE_OBSTACLES { set; get; }

    [ProtoMember(20, IsRequired = true)]
    public int RANDOM_EVENT_TIMES { set; get; }

    [ProtoMember(21, IsRequired = true)]
    public int CHAR_LEVEL { set; get; }

    /// <summary>
    /// Same null-to-empty pattern as HARVEST_ITEM, with tag 22.
    /// </summary>
    private int[] _BRIEFCASE_TIMES;
    [ProtoMember(22, IsRequired = true)]
    public int[] BRIEFCASE_TIMES {
        get {
            if (_BRIEFCASE_TIMES == null) {
                _BRIEFCASE_TIMES = new int[0];
            }
            return _BRIEFCASE_TIMES;
        }
        set {
            _BRIEFCASE_TIMES = value;
        }
    }

    [ProtoMember(23, IsRequired = true)]
    public int AREA_ID { set; get; }

    [ProtoMember(24, IsRequired = true)]
    public int COMBINATION_COUNT { set; get; }

    [ProtoMember(25, IsRequired = true)]
    public int WASTELAND_COUNT { set; get; }

    [ProtoMember(26, IsRequired = true)]
    public int PEOPLE_COUNT { set; get; }

    /// <summary>
    /// REWARD_ID and REWARD_COUNT are separate arrays. This class keeps no rule on their lengths,
    /// so code that reads one by the other's positions must check both bounds itself.
    /// </summary>
    private int[] _REWARD_ID;
    [ProtoMember(27, IsRequired = true)]
    public int[] REWARD_ID {
        get {
            if (_REWARD_ID == null) {
                _REWARD_ID = new int[0];
            }
            return _REWARD_ID;
        }
        set {
            _REWARD_ID = value;
        }
    }

    /// <summary>
    /// Tag 28, the highest in this row; a new field needs a number not yet used in this class.
    /// </summary>
    private int[] _REWARD_COUNT;
    [ProtoMember(28, IsRequired = true)]
    public int[] REWARD_COUNT {
        get {
            if (_REWARD_COUNT == null) {
                _REWARD_COUNT = new int[0];
            }
            return _REWARD_COUNT;
        }
        set {
            _REWARD_COUNT = value;
        }
    }
}

/// <summary>
/// Table of CONTINUE_MISSION_DATA rows keyed by int. protobuf-net encodes the dictionary as
/// repeated key/value entries under tag 1.
/// </summary>
[ProtoContract]
public class CONTINUE_MISSION
{
    /// <summary>
    /// Created empty along with the table, so AddItem needs no setup first. The field is public and
    /// writable, so code that assigns a new dictionary changes which instance AddItem fills.
    /// </summary>
    [ProtoMember(1, IsRequired = true)]
    public Dictionary<int, CONTINUE_MISSION_DATA> Para = new Dictionary<int, CONTINUE_MISSION_DATA>();

    /// <summary>
    /// Casts item to CONTINUE_MISSION_DATA and inserts it under id. An item of another type throws
    /// InvalidCastException before the dictionary is touched. A null item passes the cast and is
    /// stored as a null value. An id that is already present makes Dictionary.Add throw
    /// ArgumentException and leaves the existing row in place.
    /// </summary>
    public void AddItem(int id, object item)
    {
        Para.Add(id, (CONTINUE_MISSION_DATA)item);
    }
}

/// <summary>
/// Row with only an id and two text fields, at tags 1 to 3.
/// </summary>
[ProtoContract]
public class CONTINUE_MISSION_TYPE_DATA
{
    [ProtoMember(1, IsRequired = true)]
    public int ID { set; get; }

    [ProtoMember(2, IsRequired = true)]
    public string NAME { set; get; }

    [ProtoMember(3, IsRequired = true)]
    public string DESCRIPTION { set; get; }
}

[ProtoContract]
public class CONTINUE_MISSION_TYPE
{
    [ProtoMember(1, IsRequired = true)]
    public Dictionary<int, CONTINUE_MISSION_TYPE_DATA> Para = new Dictionary<int, CONTINUE_MISSION_TYPE_DATA>();

    /// <summary>
    /// Same contract as CONTINUE_MISSION.AddItem, with CONTINUE_MISSION_TYPE_DATA as the required
    /// type; wrong types, null and duplicate ids behave the same way.
    /// </summary>
    public void AddItem(int id, object item)
    {
        Para.Add(id, (CONTINUE_MISSION_TYPE_DATA)item);
    }
}

/// <summary>
/// Row mixing int, float and string members at tags 1 to 14; the wire type of each member follows
/// its C# type, so changing a member's type breaks data already encoded.
/// </summary>
[ProtoContract]
public class EQUIPMENT_DATA
{
    [ProtoMember(1, IsRequired = true)]
    public int ID { set; get; }

    [ProtoMember(2, IsRequired = true)]
    public string NAME { set; get; }

    [ProtoMember(3, IsRequired = true)]
    public string DESCRIPTION { set; get; }

    [ProtoMember(4, IsRequired = true)]
    public int WEARER_BUILDING_TYPE { set; get; }

    [ProtoMember(5, IsRequired = true)]
    public int GO_FACTORY_SERIES_ID { set; get; }

    [ProtoMember(6, IsRequired = true)]
    public int LEVEL { set; get; }

    [ProtoMember(7, IsRequired = true)]
    public int UPGRADE_EXP { set; get; }

    /// <summary>
    /// Float members are encoded as 32-bit fixed-width values and keep only float precision.
    /// </summary>
    [ProtoMember(8, IsRequired = true)]
    public float HOUSE_INCREASE_OUTPUT { set; get; }

    [ProtoMember(9, IsRequired = true)]
    public float HOUSE_INCREASE_WORK_CYCLE { set; get; }

    [ProtoMember(10, IsRequired = true)]
    public float FACTORY_INCREASE_STORAGE { set; get; }

    [ProtoMember(11, IsRequired = true)]
    public string ATLAS { set; get; }

    [ProtoMember(12, IsRequired = true)]
    public string SPRITE { set; get; }

    [ProtoMember(13, IsRequired = true)]
    public string SLIDER_COLOR { set; get; }

    [ProtoMember(14, IsRequired = true)]
    public string COMMENT { set; get; }
}

[ProtoContract]
public class EQUIPMENT
{
    [ProtoMember(1, IsRequired = true)]
    public Dictionary<int, EQUIPMENT_DATA> Para = new Dictionary<int, EQUIPMENT_DATA>();

    /// <summary>
    /// Casts to EQUIPMENT_DATA and adds under id. It throws on a wrong type or a duplicate id, as
    /// in CONTINUE_MISSION.AddItem.
    /// </summary>
    public void AddItem(int id, object item)
    {
        Para.Add(id, (EQUIPMENT_DATA)item);
    }
}

/// <summary>
/// Thirty level ids are kept as separate scalar members, not an array. LEVELn_ID sits at tag n + 3,
/// so LEVEL1_ID is 4 and LEVEL30_ID is 33, and UNLOCK_TXT follows at 34. Adding a level means a new
/// member with an unused tag; moving UNLOCK_TXT's tag would break data already encoded.
/// </summary>
[ProtoContract]
public class EQUIPMENT_SERIES_DATA
{
    [ProtoMember(1, IsRequired = true)]
    public int ID { set; get; }

    [ProtoMember(2, IsRequired = true)]
    public string NAME { set; get; }

    [ProtoMember(3, IsRequired = true)]
    public string DESCRIPTION { set; get; }

    [ProtoMember(4, IsRequired = true)]
    public int LEVEL1_ID { set; get; }

    [ProtoMember(5, IsRequired = true)]
    public int LEVEL2_ID { set; get; }

    [ProtoMember(6, IsRequired = true)]
    public int LEVEL3_ID { set; get; }

    [ProtoMember(7, IsRequired = true)]
    public int LEVEL4_ID { set; get; }

    [ProtoMember(8, IsRequired = true)]
    public int LEVEL5_ID { set; get; }

    [ProtoMember(9, IsRequired = true)]
    public int LEVEL6_ID { set; get; }

    [ProtoMember(10, IsRequired = true)]
    public int LEVEL7_ID { set; get; }

    [ProtoMember(11, IsRequired = true)]
    public int LEVEL8_ID { set; get; }

    [ProtoMember(12, IsRequired = true)]
    public int LEVEL9_ID { set; get; }

    [ProtoMember(13, IsRequired = true)]
    public int LEVEL10_ID { set; get; }

    [ProtoMember(14, IsRequired = true)]
    public int LEVEL11_ID { set; get; }

    [ProtoMember(15, IsRequired = true)]
    public int LEVEL12_ID { set; get; }

    [ProtoMember(16, IsRequired = true)]
    public int LEVEL13_ID { set; get; }

    [ProtoMember(17, IsRequired = true)]
    public int LEVEL14_ID { set; get; }

    [ProtoMember(18, IsRequired = true)]
    public int LEVEL15_ID { set; get; }

    [ProtoMember(19, IsRequired = true)]
    public int LEVEL16_ID { set; get; }

    [ProtoMember(20, IsRequired = true)]
    public int LEVEL17_ID { set; get; }

    [ProtoMember(21, IsRequired = true)]
    public int LEVEL18_ID { set; get; }

    [ProtoMember(22, IsRequired = true)]
    public int LEVEL19_ID { set; get; }

    [ProtoMember(23, IsRequired = true)]
    public int LEVEL20_ID { set; get; }

    [ProtoMember(24, IsRequired = true)]
    public int LEVEL21_ID { set; get; }

    [ProtoMember(25, IsRequired = true)]
    public int LEVEL22_ID { set; get; }

    [ProtoMember(26, IsRequired = true)]
    public int LEVEL23_ID { set; get; }

    [ProtoMember(27, IsRequired = true)]
    public int LEVEL24_ID { set; get; }

    [ProtoMember(28, IsRequired = true)]
    public int LEVEL25_ID { set; get; }

    [ProtoMember(29, IsRequired = true)]
    public int LEVEL26_ID { set; get; }

    [ProtoMember(30, IsRequired = true)]
    public int LEVEL27_ID { set; get; }

    [ProtoMember(31, IsRequired = true)]
    public int LEVEL28_ID { set; get; }

    [ProtoMember(32, IsRequired = true)]
    public int LEVEL29_ID { set; get; }

    [ProtoMember(33, IsRequired = true)]
    public int LEVEL30_ID { set; get; }

    [ProtoMember(34, IsRequired = true)]
    public string UNLOCK_TXT { set; get; }
}

[ProtoContract]
public class EQUIPMENT_SERIES
{
    [ProtoMember(1, IsRequired = true)]
    public Dictionary<int, EQUIPMENT_SERIES_DATA> Para = new Dictionary<int, EQUIPMENT_SERIES_DATA>();

    /// <summary>
    /// Casts to EQUIPMENT_SERIES_DATA and adds under id; a duplicate id throws ArgumentException.
    /// </summary>
    public void AddItem(int id, object item)
    {
        Para.Add(id, (EQUIPMENT_SERIES_DATA)item);
    }
}

/// <summary>
/// Row describing one FLOOR entry at tags 1 to 7, with one array member.
/// </summary>
[ProtoContract]
public class FLOOR_DATA
{
    [ProtoMember(1, IsRequired = true)]
    public int ID { set; get; }

    [ProtoMember(2, IsRequired = true)]
    public string NAME { set; get; }

    [ProtoMember(3, IsRequired = true)]
    public string DESCRIPTION { set; get; }

    [ProtoMember(4, IsRequired = true)]
    public string PREFAB_DIRECTORY { set; get; }

    /// <summary>
    /// The only string array among these rows. Its getter follows the same null-to-empty rule as
    /// the int arrays, so callers can loop over it without a null check.
    /// </summary>
    private string[] _PREFAB_NAME;
    [ProtoMember(5, IsRequired = true)]
    public string[] PREFAB_NAME {
        get {
            if (_PREFAB_NAME == null) {
                _PREFAB_NAME = new string[0];
            }
            return _PREFAB_NAME;
        }
        set {
            _PREFAB_NAME = value;
        }
    }

    [ProtoMember(6, IsRequired = true)]
    public float POS_Y_OFFSET { set; get; }

    [ProtoMember(7, IsRequired = true)]
    public string COMMENT { set; get; }
}

[ProtoContract]
public class FLOOR
{
    [ProtoMember(1, IsRequired = true)]
    public Dictionary<int, FLOOR_DATA> Para = new Dictionary<int, FLOOR_DATA>();

    /// <summary>
    /// Casts to FLOOR_DATA and adds under id; a wrong type or a repeated id throws.
    /// </summary>
    public void AddItem(int id, object item)
    {
        Para.Add(id, (FLOOR_DATA)item);
    }
}

/// <summary>
/// Row of five members at tags 1 to 5, three of them strings besides NAME and DESCRIPTION.
/// </summary>
[ProtoContract]
public class ICON_DATA
{
    [ProtoMember(1, IsRequired = true)]
    public int ID { set; get; }

    [ProtoMember(2, IsRequired = true)]
    public string NAME { set; get; }

    [ProtoMember(3, IsRequired = true)]
    public string DESCRIPTION { set; get; }

    [ProtoMember(4, IsRequired = true)]
    public string ATLAS { set; get; }

    [ProtoMember(5, IsRequired = true)]
    public string ICON { set; get; }
}

[ProtoContract]
public class ICON
{
    [ProtoMember(1, IsRequired = true)]
    public Dictionary<int, ICON_DATA> Para = new Dictionary<int, ICON_DATA>();

    /// <summary>
    /// Casts to ICON_DATA and adds under id, throwing on a wrong type or a duplicate key.
    /// </summary>
    public void AddItem(int id, object item)
    {
        Para.Add(id, (ICON_DATA)item);
    }
}

/// <summary>
/// Row of twelve scalar members; it has no array fields, so no backing fields are needed.
/// </summary>
[ProtoContract]
public class ITEMS_CARD_DATA
{
    [ProtoMember(1, IsRequired = true)]
    public int ID { set; get; }

    [ProtoMember(2, IsRequired = true)]
    public string NAME { set; get; }

    [ProtoMember(3, IsRequired = true)]
    public string DESCRIPTION { set; get; }

    [ProtoMember(4, IsRequired = true)]
    public int KIND_ID { set; get; }

    [ProtoMember(5, IsRequired = true)]
    public int ITEM_ID { set; get; }

    [ProtoMember(6, IsRequired = true)]
    public int LEVEL { set; get; }

    [ProtoMember(7, IsRequired = true)]
    public int UPGRADE_CARD_ID { set; get; }

    [ProtoMember(8, IsRequired = true)]
    public int UPGRADE_CARD_COUNT { set; get; }

    [ProtoMember(9, IsRequired = true)]
    public int BUSINESS_SELL_PRICE { set; get; }

    [ProtoMember(10, IsRequired = true)]
    public string ATLAS { set; get; }

    [ProtoMember(11, IsRequired = true)]
    public string ICON { set; get; }

    [ProtoMember(12, IsRequired = true)]
    public string COMMENT { set; get; }
}

[ProtoContract]
public class ITEMS_CARD
{
    [ProtoMember(1, IsRequired = true)]
    public Dictionary<int, ITEMS_CARD_DATA> Para = new Dictionary<int, ITEMS_CARD_DATA>();

    /// <summary>
    /// Casts to ITEMS_CARD_DATA and adds under id; duplicates throw ArgumentException.
    /// </summary>
    public void AddItem(int id, object item)
    {
        Para.Add(id, (ITEMS_CARD_DATA)item);
    }
}

/// <summary>
/// Row of eight scalar members at tags 1 to 8.
/// </summary>
[ProtoContract]
public class LUCKY_DRAW_DATA
{
    [ProtoMember(1, IsRequired = true)]
    public int ID { set; get; }

    [ProtoMember(2, IsRequired = true)]
    public string NAME { set; get; }

    [ProtoMember(3, IsRequired = true)]
    public string DESCRIPTION { set; get; }

    [ProtoMember(4, IsRequired = true)]
    public int ITEM { set; get; }

    [ProtoMember(5, IsRequired = true)]
    public int COUNT { set; get; }

    [ProtoMember(6, IsRequired = true)]
    public int SPECIAL { set; get; }

    /// <summary>
    /// Nothing in this class bounds this float or checks that values across rows add up to any
    /// total.
    /// </summary>
    [ProtoMember(7, IsRequired = true)]
    public float WINNING_RATE { set; get; }

    [ProtoMember(8, IsRequired = true)]
    public string COMMENT { set; get; }
}

[ProtoContract]
public class LUCKY_DRAW
{
    [ProtoMember(1, IsRequired = true)]
    public Dictionary<int, LUCKY_DRAW_DATA> Para = new Dictionary<int, LUCKY_DRAW_DATA>();

    /// <summary>
    /// Casts to LUCKY_DRAW_DATA and adds under id, with the same failure cases as the other AddItem
    /// methods.
    /// </summary>
    public void AddItem(int id, object item)
    {
        Para.Add(id, (LUCKY_DRAW_DATA)item);
    }
}

/// <summary>
/// Row with two int arrays, at tags 7 and 8, between scalar members.
/// </summary>
[ProtoContract]
public class MAP_AREA_DATA
{
    [ProtoMember(1, IsRequired = true)]
    public int ID { set; get; }

    [ProtoMember(2, IsRequired = true)]
    public string NAME { set; get; }

    [ProtoMember(3, IsRequired = true)]
    public string DESCRIPTION { set; get; }

    [ProtoMember(4, IsRequired = true)]
    public string UNLOCK_CONTENT { set; get; }

    [ProtoMember(5, IsRequired = true)]
    public int NEXT_ID { set; get; }

    [ProtoMember(6, IsRequired = true)]
    public int UNLOCK_PEOPLE_COUNT { set; get; }

    /// <summary>
    /// Null-to-empty getter as in CONTINUE_MISSION_DATA, so an encoded row without elements reads
    /// as length 0.
    /// </summary>
    private int[] _UNLOCK_NEED_ITEM;
    [ProtoMember(7, IsRequired = true)]
    public int[] UNLOCK_NEED_ITEM {
        get {
            if (_UNLOCK_NEED_ITEM == null) {
                _UNLOCK_NEED_ITEM = new int[0];
            }
            return _UNLOCK_NEED_ITEM;
        }
        set {
            _UNLOCK_NEED_ITEM = value;
        }
    }

    /// <summary>
    /// Same pattern again; the class puts no rule on how many elements this array holds.
    /// </summary>
    private int[] _SIGN_POSITION;
    [ProtoMember(8, IsRequired = true)]
    public int[] SIGN_POSITION {
        get {
            if (_SIGN_POSITION == null) {
                _SIGN_POSITION = new int[0];
            }
            return _SIGN_POSITION;
        }
        set {
            _SIGN_POSITION = value;
        }
    }

    [ProtoMember(9, IsRequired = true)]
    public string COMMENT { set; get; }
}

[ProtoContract]
public class MAP_AREA
{
    [ProtoMember(1, IsRequired = true)]
    public Dictionary<int, MAP_AREA_DATA> Para = new Dictionary<int, MAP_AREA_DATA>();

    /// <summary>
    /// Casts to MAP_AREA_DATA and adds under id; a repeated id throws ArgumentException.
    /// </summary>
    public void AddItem(int id, object item)
    {
        Para.Add(id, (MAP_AREA_DATA)item);
    }
}

/// <summary>
/// Row with three int arrays, at tags 5, 9 and 10, among scalar members.
/// </summary>
[ProtoContract]
public class MAP_ENV_DATA
{
    [ProtoMember(1, IsRequired = true)]
    public int ID { set; get; }

    [ProtoMember(2, IsRequired = true)]
    public string NAME { set; get; }

    [ProtoMember(3, IsRequired = true)]
    public string DESCRIPTION { set; get; }

    [ProtoMember(4, IsRequired = true)]
    public int NEED_AREA_ID { set; get; }

    /// <summary>
    /// Lazily replaced with an empty array on first read when unset or set to null.
    /// </summary>
    private int[] _GRID_POS;
    [ProtoMember(5, IsRequired = true)]
    public int[] GRID_POS {
        get {
            if (_GRID_POS == null) {
                _GRID_POS = new int[0];
            }
            return _GRID_POS;
        }
        set {
            _GRID_POS = value;
        }
    }

    [ProtoMember(6, IsRequired = true)]
    public int EXPLORE_TIME { set; get; }

    [ProtoMember(7, IsRequired = true)]
    public int MAX_EXPLORE_TIME { set; get; }

    [ProtoMember(8, IsRequired = true)]
    public int BUILDING_SERIES_ID { set; get; }

    /// <summary>
    /// Same null-to-empty getter; the array's length is not tied to any other member.
    /// </summary>
    private int[] _CAN_SELECT_ITEM;
    [ProtoMember(9, IsRequired = true)]
    public int[] CAN_SELECT_ITEM {
        get {
            if (_CAN_SELECT_ITEM == null) {
                _CAN_SELECT_ITEM = new int[0];
            }
            return _CAN_SELECT_ITEM;
        }
        set {
            _CAN_SELECT_ITEM = value;
        }
    }

    /// <summary>
    /// Same pattern, at tag 10.
    /// </summary>
    private int[] _REWARD_ITEM;
    [ProtoMember(10, IsRequired = true)]
    public int[] REWARD_ITEM {
        get {
            if (_REWARD_ITEM == null) {
                _REWARD_ITEM = new int[0];
            }
            return _REWARD_ITEM;
        }
        set {
            _REWARD_ITEM = value;
        }
    }

    /// <summary>
    /// Has its own tag, 11, apart from EXPLORE_TIME at tag 6; the two values are independent.
    /// </summary>
    [ProtoMember(11, IsRequired = true)]
    public int EXPLORE_TIME1 { set; get; }
}

[ProtoContract]
public class MAP_ENV
{
    [ProtoMember(1, IsRequired = true)]
    public Dictionary<int, MAP_ENV_DATA> Para = new Dictionary<int, MAP_ENV_DATA>();

    /// <summary>
    /// Casts to MAP_ENV_DATA and adds under id, throwing on a wrong type or a duplicate key.
    /// </summary>
    public void AddItem(int id, object item)
    {
        Para.Add(id, (MAP_ENV_DATA)item);
    }
}

/// <summary>
/// Row pairing scalar item ids with one int array.
/// </summary>
[ProtoContract]
public class MARKET_DATA
{
    [ProtoMember(1, IsRequired = true)]
    public int ID { set; get; }

    [ProtoMember(2, IsRequired = true)]
    public string NAME { set; get; }

    [ProtoMember(3, IsRequired = true)]
    public string DESCRIPTION { set; get; }

    [ProtoMember(4, IsRequired = true)]
    public int SELL_ITEM_ID { set; get; }

    [ProtoMember(5, IsRequired = true)]
    public int NEED_ITEM_ID { set; get; }

    /// <summary>
    /// A single NEED_ITEM_ID sits beside an array of counts; the class sets no rule for how many
    /// counts there are, and an absent field reads as an empty array.
    /// </summary>
    private int[] _NEED_ITEM_COUNT;
    [ProtoMember(6, IsRequired = true)]
    public int[] NEED_ITEM_COUNT {
        get {
            if (_NEED_ITEM_COUNT == null) {
                _NEED_ITEM_COUNT = new int[0];
            }
            return _NEED_ITEM_COUNT;
        }
        set {
            _NEED_ITEM_COUNT = value;
        }
    }
}

[ProtoContract]
public class MARKET
{
    [ProtoMember(1, IsRequired = true)]
    public Dictionary<int, MARKET_DATA> Para = new Dictionary<int, MARKET_DATA>();

    /// <summary>
    /// Casts to MARKET_DATA and adds under id; a repeated id throws ArgumentException.
    /// </summary>
    public void AddItem(int id, object item)
    {
        Para.Add(id, (MARKET_DATA)item);
    }
}

/// <summary>
/// Three int fields at tags 1 to 3, with no strings or arrays.
/// </summary>
[ProtoContract]
public class PAY_STANDALONE_DATA
{
    [ProtoMember(1, IsRequired = true)]
    public int ID { set; get; }

    [ProtoMember(2, IsRequired = true)]
    public int ITEM_ID { set; get; }

    [ProtoMember(3, IsRequired = true)]
    public int RMB { set; get; }
}

[ProtoContract]
public class PAY_STANDALONE
{
    [ProtoMember(1, IsRequired = true)]
    public Dictionary<int, PAY_STANDALONE_DATA> Para = new Dictionary<int, PAY_STANDALONE_DATA>();

    /// <summary>
    /// Casts to PAY_STANDALONE_DATA and adds under id, with the same failure cases.
    /// </summary>
    public void AddItem(int id, object item)
    {
        Para.Add(id, (PAY_STANDALONE_DATA)item);
    }
}

/// <summary>
/// Row of ten scalar members: ints, two floats and strings.
/// </summary>
[ProtoContract]
public class PEOPLE_DATA
{
    [ProtoMember(1, IsRequired = true)]
    public int ID { set; get; }

    [ProtoMember(2, IsRequired = true)]
    public string NAME { set; get; }

    [ProtoMember(3, IsRequired = true)]
    public string DESCRIPTION { set; get; }

    [ProtoMember(4, IsRequired = true)]
    public int LEVEL { set; get; }

    [ProtoMember(5, IsRequired = true)]
    public float MOVE_SPEED { set; get; }

    [ProtoMember(6, IsRequired = true)]
    public float ANIM_SPEED { set; get; }

    [ProtoMember(7, IsRequired = true)]
    public int MOVING_RANGE { set; get; }

    /// <summary>
    /// MOVING_RANGE, MOVING_RANGE_MIN and MOVING_RANGE_MAX are stored as independent ints; nothing
    /// here makes MIN no greater than MAX.
    /// </summary>
    [ProtoMember(8, IsRequired = true)]
    public int MOVING_RANGE_MIN { set; get; }

    [ProtoMember(9, IsRequired = true)]
    public int MOVING_RANGE_MAX { set; get; }

    [ProtoMember(10, IsRequired = true)]
    public string ASSETBUNDLE { set; get; }
}

[ProtoContract]
public class PEOPLE
{
    [ProtoMember(1, IsRequired = true)]
    public Dictionary<int, PEOPLE_DATA> Para = new Dictionary<int, PEOPLE_DATA>();

    /// <summary>
    /// Casts to PEOPLE_DATA and adds under id; a wrong type throws InvalidCastException and a
    /// duplicate id throws ArgumentException.
    /// </summary>
    public void AddItem(int id, object item)
    {
        Para.Add(id, (PEOPLE_DATA)item);
    }
}
