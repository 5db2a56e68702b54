/*
 * Each update plays the run animation and searches again for the nearest target with the same
 * filter the FindTarget conditions use. It stores that target and sends the owner toward the
 * target's current position, so the path follows a moving target. If the search finds nothing, the
 * last destination is kept.
 */
using UnityEngine;

/// <summary>
/// 追击状态
/// </summary>
public class FSMStatePursue : FSMStateBase
{
    public FSMStatePursue(Character owner, FSMStateData stateData) : base(owner, stateData)
    {
    }

    public override void Update(int targetId, float deltaTime)
    {
        base.Update(targetId, deltaTime);

        m_owner.AnimationManager.PlayRun();

        //找距离最近的玩家
        var targetParams = new TargetParams(EnumSelectTargetCondition01.TouchToATeam, EnumSelectTargetCondition02.ByAllCharacter, EnumSelectTargetCondition03.RecentDistance, EnumSelectTargetCondition04.RandomOne, EnumCharacterProfession.BattleGirl, EnumSelectTargetCondition06.OverlapDoNotCount);
        // The incoming targetId is overwritten by this search.
        targetId = TargetHelper.GetTargetMinDistance(m_owner.CharacterGameId, targetParams);
        if (targetId == -1)
        {
            // Returning here leaves the previous destination in place, so the character keeps
            // moving toward it.
            return;
        }
        m_owner.SetTarget(targetId);
        var target = TargetHelper.GetCharacter(targetId);
        if (target == null)
        {
            return;
        }
        // The target's position is read anew each update rather than once at Enter.
        var position = target.TransformManager.Position;
        //追击敌人
        m_owner.SetDestination(position);
    }
}
