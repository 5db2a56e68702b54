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
