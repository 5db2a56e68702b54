
/// <summary>
/// 找到目标，但是目标在射程之内
/// </summary>
public class FSMConditionFindTargetWithInTheRangeOfAttack : FSMConditionBase
{
    public FSMConditionFindTargetWithInTheRangeOfAttack(FSMConditionId conditionId) : base(conditionId)
    {
    }

    public override bool UpdateConditionHandler(Character owner)
    {
        // A null owner counts as not met.
        if (owner == null) return false;

        //找距离最近的玩家
        var targetParams = new TargetParams(EnumSelectTargetCondition01.TouchToATeam, EnumSelectTargetCondition02.ByAllCharacter, EnumSelectTargetCondition03.RecentDistance, EnumSelectTargetCondition04.RandomOne, EnumCharacterProfession.BattleGirl, EnumSelectTargetCondition06.OverlapDoNotCount);
        // Searches for the nearest candidate matching these filter values; -1 means none was found
        // and the condition fails.
        var targetId = TargetHelper.GetTargetMinDistance(owner.CharacterGameId, targetParams);
        if (targetId == -1)
        {
            return false;
        }
        // The target is stored on the owner even when the range check below fails, so conditions
        // tested later and the next state see the new target.
        owner.SetTarget(targetId);

        var result = owner.TargetManager.JubgeTargetWithinTheRangeOfAttack();

        return result;
    }
}
