/*
 * Holds the game's lookup tables as static dictionaries keyed by int, one holder class per table,
 * all built on the same pattern. Each holder fills its Para field inside a static constructor,
 * using the Para dictionary of the object returned by DataLoader.Load for the matching type.
 * Nothing loads at program start. A table is read in on the first access to its holder class.
 * Holders share no state and do not call each other, so no load order between tables is required.
 */
using TelmeDex;
using ProtoBuf;
using System.Collections.Generic;

public class DICT_ABOUT
{
    /// <summary>
    /// Para is null until the static constructor below has run, but any access to Para runs that
    /// constructor first, so outside readers never see the null.
    /// </summary>
    public static Dictionary<int, ABOUT_DATA> Para;
    /// <summary>
    /// The runtime runs this at most once per process and makes concurrent first readers wait, so
    /// the table is not loaded twice. If DataLoader.Load throws here, the type stays broken: every
    /// later access raises TypeInitializationException instead of retrying the load.
    /// </summary>
    static DICT_ABOUT()
    {
        Para = DataLoader.Load<ABOUT>().Para;
    }
}

public class DICT_BRIEFCASE
{
    /// <summary>
    /// The field is public and not readonly, so assigning a new dictionary replaces the table for
    /// every caller at once. Code that kept the old reference goes on reading the old table.
    /// </summary>
    public static Dictionary<int, BRIEFCASE_DATA> Para;
    static DICT_BRIEFCASE()
    {
        // Only the Para dictionary is kept; the rest of the object that Load returns is dropped.
        Para = DataLoader.Load<BRIEFCASE>().Para;
    }
}


public class DICT_BRIEFCASE_REWARD
{
    public static Dictionary<int, BRIEFCASE_REWARD_DATA> Para;
    static DICT_BRIEFCASE_REWARD()
    {
        // Reading this table does not load DICT_BRIEFCASE. Related tables load independently, in
        // whatever order code first reads them.
        Para = DataLoader.Load<BRIEFCASE_REWARD>().Para;
    }
}


public class DICT_BUILDINGS_CONSTANT
{
    public static Dictionary<int, BUILDINGS_CONSTANT_DATA> Para;
    static DICT_BUILDINGS_CONSTANT()
    {
        Para = DataLoader.Load<BUILDINGS_CONSTANT>().Para;
    }
}


public class DICT_BUILDING_CARD
{
    /// <summary>
    /// An id that is absent makes the indexer, as in Para[id], throw KeyNotFoundException.
    /// TryGetValue returns false instead, so use it when an id may be missing.
    /// </summary>
    public static Dictionary<int, BUILDING_CARD_DATA> Para;
    static DICT_BUILDING_CARD()
    {
        Para = DataLoader.Load<BUILDING_CARD>().Para;
    }
}


public class DICT_BUILDING_FACTORY
{
    public static Dictionary<int, BUILDING_FACTORY_DATA> Para;
    static DICT_BUILDING_FACTORY()
    {
        Para = DataLoader.Load<BUILDING_FACTORY>().Para;
    }
}


public class DICT_BUILDING_HOUSE
{
    public static Dictionary<int, BUILDING_HOUSE_DATA> Para;
    static DICT_BUILDING_HOUSE()
    {
        Para = DataLoader.Load<BUILDING_HOUSE>().Para;
    }
}


public class DICT_BUILDING_OBSTACLE
{
    public static Dictionary<int, BUILDING_OBSTACLE_DATA> Para;
    static DICT_BUILDING_OBSTACLE()
    {
        Para = DataLoader.Load<BUILDING_OBSTACLE>().Para;
    }
}


public class DICT_BUILDING_SKILL
{
    public static Dictionary<int, BUILDING_SKILL_DATA> Para;
    static DICT_BUILDING_SKILL()
    {
        Para = DataLoader.Load<BUILDING_SKILL>().Para;
    }
}


public class DICT_BUILDING_TYPE_ID
{
    public static Dictionary<int, BUILDING_TYPE_ID_DATA> Para;
    static DICT_BUILDING_TYPE_ID()
    {
        Para = DataLoader.Load<BUILDING_TYPE_ID>().Para;
    }
}


public class DICT_BUSINESSMAN
{
    public static Dictionary<int, BUSINESSMAN_DATA> Para;
    static DICT_BUSINESSMAN()
    {
        Para = DataLoader.Load<BUSINESSMAN>().Para;
    }
}


public class DICT_BUSINESSMAN_REFRESH
{
    public static Dictionary<int, BUSINESSMAN_REFRESH_DATA> Para;
    static DICT_BUSINESSMAN_REFRESH()
    {
        Para = DataLoader.Load<BUSINESSMAN_REFRESH>().Para;
    }
}


public class DICT_BUSINESSMAN_SERIES_ID
{
    public static Dictionary<int, BUSINESSMAN_SERIES_ID_DATA> Para;
    static DICT_BUSINESSMAN_SERIES_ID()
    {
        Para = DataLoader.Load<BUSINESSMAN_SERIES_ID>().Para;
    }
}


public class DICT_CARS
{
    public static Dictionary<int, CARS_DATA> Para;
    static DICT_CARS()
    {
        // The cost of loading falls on whichever call first reads DICT_CARS.Para, not on startup.
        // Reading the field early moves that cost to a chosen moment.
        Para = DataLoader.Load<CARS>().Para;
    }
}



public class DICT_CHAR_DIALOG
{
    public static Dictionary<int, CHAR_DIALOG_DATA> Para;
    static DICT_CHAR_DIALOG()
    {
        Para = DataLoader.Load<CHAR_DIALOG>().Para;
    }
}


public class DICT_CHAR_EVENT
{
    public static Dictionary<int, CHAR_EVENT_DATA> Para;
    static DICT_CHAR_EVENT()
    {
        Para = DataLoader.Load<CHAR_EVENT>().Para;
    }
}


public class DICT_CHAR_EVENT_COMPLETE
{
    public static Dictionary<int, CHAR_EVENT_COMPLETE_DATA> Para;
    static DICT_CHAR_EVENT_COMPLETE()
    {
        Para = DataLoader.Load<CHAR_EVENT_COMPLETE>().Para;
    }
}


public class DICT_CHAR_LEVEL
{
    public static Dictionary<int, CHAR_LEVEL_DATA> Para;
    static DICT_CHAR_LEVEL()
    {
        Para = DataLoader.Load<CHAR_LEVEL>().Para;
    }
}


public class DICT_COMBINATION_QUALITY
{
    public static Dictionary<int, COMBINATION_QUALITY_DATA> Para;
    static DICT_COMBINATION_QUALITY()
    {
        Para = DataLoader.Load<COMBINATION_QUALITY>().Para;
    }
}


public class DICT_CONTINUE_MISSION
{
    public static Dictionary<int, CONTINUE_MISSION_DATA> Para;
    static DICT_CONTINUE_MISSION()
    {
        Para = DataLoader.Load<CONTINUE_MISSION>().Para;
    }
}


public class DICT_CONTINUE_MISSION_TYPE
{
    public static Dictionary<int, CONTINUE_MISSION_TYPE_DATA> Para;
    static DICT_CONTINUE_MISSION_TYPE()
    {
        Para = DataLoader.Load<CONTINUE_MISSION_TYPE>().Para;
    }
}


public class DICT_EQUIPMENT
{
    public static Dictionary<int, EQUIPMENT_DATA> Para;
    static DICT_EQUIPMENT()
    {
        // Dictionary keys are unique, so each id maps to one entry here. Any handling of repeated
        // ids in the source happens inside DataLoader.Load.
        Para = DataLoader.Load<EQUIPMENT>().Para;
    }
}


public class DICT_EQUIPMENT_SERIES
{
    public static Dictionary<int, EQUIPMENT_SERIES_DATA> Para;
    static DICT_EQUIPMENT_SERIES()
    {
        Para = DataLoader.Load<EQUIPMENT_SERIES>().Para;
    }
}
public class DICT_FLOOR
{
    public static Dictionary<int, FLOOR_DATA> Para;
    static DICT_FLOOR()
    {
        Para = DataLoader.Load<FLOOR>().Para;
    }
}



public class DICT_ICON
{
    public static Dictionary<int, ICON_DATA> Para;
    static DICT_ICON()
    {
        Para = DataLoader.Load<ICON>().Para;
    }
}



public class DICT_ITEMS_CARD
{
    public static Dictionary<int, ITEMS_CARD_DATA> Para;
    static DICT_ITEMS_CARD()
    {
        Para = DataLoader.Load<ITEMS_CARD>().Para;
    }
}


public class DICT_LUCKY_DRAW
{
    public static Dictionary<int, LUCKY_DRAW_DATA> Para;
    static DICT_LUCKY_DRAW()
    {
        Para = DataLoader.Load<LUCKY_DRAW>().Para;
    }
}



public class DICT_MAP_AREA
{
    public static Dictionary<int, MAP_AREA_DATA> Para;
    static DICT_MAP_AREA()
    {
        Para = DataLoader.Load<MAP_AREA>().Para;
    }
}



public class DICT_MAP_ENV
{
    public static Dictionary<int, MAP_ENV_DATA> Para;
    static DICT_MAP_ENV()
    {
        Para = DataLoader.Load<MAP_ENV>().Para;
    }
}



public class DICT_MARKET
{
    public static Dictionary<int, MARKET_DATA> Para;
    static DICT_MARKET()
    {
        Para = DataLoader.Load<MARKET>().Para;
    }
}



public class DICT_PAY_STANDALONE
{
    public static Dictionary<int, PAY_STANDALONE_DATA> Para;
    static DICT_PAY_STANDALONE()
    {
        // Dictionary allows many threads to read at once, but not a write while other threads
        // read. Entries in this table should change only when no other thread is reading it.
        Para = DataLoader.Load<PAY_STANDALONE>().Para;
    }
}



public class DICT_PEOPLE
{
    public static Dictionary<int, PEOPLE_DATA> Para;
    static DICT_PEOPLE()
    {
        Para = DataLoader.Load<PEOPLE>().Para;
    }
}


public class DICT_PEOPLE_CONSTANT
{
    public static Dictionary<int, PEOPLE_CONSTANT_DATA> Para;
    static DICT_PEOPLE_CONSTANT()
    {
        Para = DataLoader.Load<PEOPLE_CONSTANT>().Para;
    }
}


public class DICT_PEOPLE_SIGN
{
    public static Dictionary<int, PEOPLE_SIGN_DATA> Para;
    static DICT_PEOPLE_SIGN()
    {
        Para = DataLoader.Load<PEOPLE_SIGN>().Para;
    }
}


public class DICT_PERMUTATION
{
    public static Dictionary<int, PERMUTATION_DATA> Para;
    static DICT_PERMUTATION()
    {
        Para = DataLoader.Load<PERMUTATION>().Para;
    }
}


public class DICT_PREFAB_WASTELAND
{
    public static Dictionary<int, PREFAB_WASTELAND_DATA> Para;
    static DICT_PREFAB_WASTELAND()
    {
        Para = DataLoader.Load<PREFAB_WASTELAND>().Para;
    }
}



public class DICT_REPUTATION
{
    public static Dictionary<int, REPUTATION_DATA> Para;
    static DICT_REPUTATION()
    {
        Para = DataLoader.Load<REPUTATION>().Para;
    }
}


public class DICT_RESEARCH_LEVEL_EXP
{
    public static Dictionary<int, RESEARCH_LEVEL_EXP_DATA> Para;
    static DICT_RESEARCH_LEVEL_EXP()
    {
        Para = DataLoader.Load<RESEARCH_LEVEL_EXP>().Para;
    }
}


public class DICT_SERVER_CONSTANT
{
    public static Dictionary<int, SERVER_CONSTANT_DATA> Para;
    static DICT_SERVER_CONSTANT()
    {
        // Enumerating a Dictionary does not promise ascending key order. Code that needs these
        // entries sorted by id must sort them itself.
        Para = DataLoader.Load<SERVER_CONSTANT>().Para;
    }
}


public class DICT_SKILL
{
    public static Dictionary<int, SKILL_DATA> Para;
    static DICT_SKILL()
    {
        Para = DataLoader.Load<SKILL>().Para;
    }
}



public class DICT_STAGE
{
    public static Dictionary<int, STAGE_DATA> Para;
    static DICT_STAGE()
    {
        // Ids need not be dense or start at any given value. Code that steps through ids by
        // counting, such as id + 1, should check ContainsKey before each read.
        Para = DataLoader.Load<STAGE>().Para;
    }
}





public class DICT_TARGET
{
    public static Dictionary<int, TARGET_DATA> Para;
    static DICT_TARGET()
    {
        Para = DataLoader.Load<TARGET>().Para;
    }
}


public class DICT_TEACHER_CONDITIONS
{
    public static Dictionary<int, TEACHER_CONDITIONS_DATA> Para;
    static DICT_TEACHER_CONDITIONS()
    {
        Para = DataLoader.Load<TEACHER_CONDITIONS>().Para;
    }
}




/// <summary>
/// A missing or corrupt source for this table causes no error until code first reads
/// DICT_UNLOCK_WASTELAND.Para. A fault can therefore appear late, far from startup.
/// </summary>
public class DICT_UNLOCK_WASTELAND
{
    public static Dictionary<int, UNLOCK_WASTELAND_DATA> Para;
    static DICT_UNLOCK_WASTELAND()
    {
        Para = DataLoader.Load<UNLOCK_WASTELAND>().Para;
    }
}
