
/// <summary>
/// 条件：没有找到候补护卫
/// </summary>
public class FSMConditionNotFoundAssitTarget : FSMConditionBase
{
    public FSMConditionNotFoundAssitTarget(FSMConditionId conditionId) : base(conditionId)
    {
    }

    public override bool UpdateConditionHandler(Character owner)
    {
        // A null owner counts as not met.
        if (owner == null) return false;

        //找武将
        var targetParams = new TargetParams(EnumSelectTargetCondition01.TouchToATeam, EnumSelectTargetCondition02.ByAllCharacter, EnumSelectTargetCondition03.RecentDistance, EnumSelectTargetCondition04.RandomOne, EnumCharacterProfession.None, EnumSelectTargetCondition06.OverlapDoNotCount);
        var targetId = TargetHelper.GetTargetMinDistance(owner.CharacterGameId, targetParams);
        if (targetId == -1)
        {
            return false;
        }
        // This returns true when a nearest target is found and in attack range. The target is
        // stored on the owner even when the result is false.
        owner.SetTarget(targetId);

        var result = owner.TargetManager.JubgeTargetWithinTheRangeOfAttack();

        return result;
    }
}
