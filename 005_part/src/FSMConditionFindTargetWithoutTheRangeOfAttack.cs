
/// <summary>
/// 找到目标，但是目标在射程之外
/// </summary>
public class FSMConditionFindTargetWithoutTheRangeOfAttack : FSMConditionBase
{
    public FSMConditionFindTargetWithoutTheRangeOfAttack(FSMConditionId conditionId) : base(conditionId)
    {
    }

    public override bool UpdateConditionHandler(Character owner)
    {
        // A null owner counts as not met.
        if (owner == null) return false;

        //找距离最近的玩家
        var targetParams = new TargetParams(EnumSelectTargetCondition01.TouchToATeam, EnumSelectTargetCondition02.ByAllCharacter, EnumSelectTargetCondition03.RecentDistance, EnumSelectTargetCondition04.RandomOne, EnumCharacterProfession.BattleGirl, EnumSelectTargetCondition06.OverlapDoNotCount);
        // Searches with the same filter as the in-range variant. Finding no target returns false,
        // so this result is not simply the inverse of that condition.
        var targetId = TargetHelper.GetTargetMinDistance(owner.CharacterGameId, targetParams);
        if (targetId == -1)
        {
            return false;
        }
        // The target is stored on the owner even when the result is false, so conditions tested
        // after this one see it.
        owner.SetTarget(targetId);

        var result = !(owner.TargetManager.JubgeTargetWithinTheRangeOfAttack());

        return result;
    }
}
