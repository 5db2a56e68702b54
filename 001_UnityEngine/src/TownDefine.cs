/// <summary>
/// SERVER_CONSTANT rows the town reads by name.
/// </summary>
public enum EServerConstantType
{
    GrowTime = 5002,            // days an obstacle stands before it grows to its next level
    SkillTimesEveryday = 9001,  // times a skill building may start its skill a day
}

/// <summary>
/// The display group (CONTINUE_MISSION.SORT) of a mission.
/// </summary>
public enum EMissionSort
{
    Mission = 1,        // the mission list
    MissionHome = 2,    // the missions shown on the main screen
}

/// <summary>
/// CLINET_CONST rows read by name.
/// </summary>
public enum ClientConstType
{
    LevelControl_doubleTimes = 7,   // the time bonus the double-time tips show (twice it)
}

/// <summary>
/// The kind of a shop popout's base resource (UIDialog).
/// </summary>
public enum ECSResBaseType
{
    item,
}

/// <summary>
/// A coloured text piece of a shop popout (UIDialog); no member is read.
/// </summary>
public class ColorItem
{
}

/// <summary>
/// Map-module types of the data structs in DataStruct.cs; no member is read.
/// </summary>
public enum MapModule_ERoomProperty
{
}

public enum EResourceItemState
{
}
