/*
 * Game event of the UpdateDailyMission type that carries no data.
 */
using UnityEngine;

public class UpdateDailyMission_Args : GameEvent
{
    public UpdateDailyMission_Args() : base(EEventType.UpdateDailyMission)
    { }
}
