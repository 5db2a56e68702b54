/// <summary>
/// 播放动作结束
/// </summary>
public class FSMConditionPlayAnimationEnd : FSMConditionBase
{
    public FSMConditionPlayAnimationEnd(FSMConditionId conditionId) : base(conditionId)
    {
    }

    public override bool UpdateConditionHandler(Character owner)
    {
        // The default Skill state returns to Attack on this condition, and Resurrecte returns to
        // Idle.
        return owner.AnimationManager.IsPlayingOver();
    }
}
