/*
 * Turns ids into objects. State ids become FSMStateBase subclasses bound to one owner, and
 * condition ids become condition objects. It also builds a default FSMData graph.
 * CharacterStateManager calls the list overload of CreateState, and each state's constructor calls
 * the list overload of CreateCondition, so one FSMData yields a fresh set of states and conditions
 * for every character. Ids with no case, including None, produce null, and the list overloads add
 * that null like any other entry.
 */
using System.Collections.Generic;

/// <summary>
/// 工厂类
/// </summary>
public class FSMFactory
{
    public static FSMStateBase CreateState(Character owner, FSMStateData stateData)
    {
        FSMStateBase result = null;
        // None and any id without a case leave result null.
        switch (stateData.m_curStateId)
        {
        case FSMStateId.None:
            break;
        case FSMStateId.Idle:
            result = new FSMStateIdle(owner, stateData);
            break;
        case FSMStateId.Pursue:
            result = new FSMStatePursue(owner, stateData);
            break;
        case FSMStateId.Attack:
            result = new FSMStateAttack(owner, stateData);
            break;
        case FSMStateId.Skill:
            result = new FSMStateSkill(owner, stateData);
            break;
        case FSMStateId.FindAssitTarget:
            result = new FSMStateFindAssitTarget(owner, stateData);
            break;
        case FSMStateId.BeDamage:
            result = new FSMStateBeDamage(owner, stateData);
            break;
        case FSMStateId.Death:
            result = new FSMStateDeath(owner, stateData);
            break;
        case FSMStateId.Resurrecte:
            result = new FSMStateResurrecte(owner, stateData);
            break;
        case FSMStateId.CharacterOver:
            result = new FSMStateCharacterOver(owner, stateData);
            break;
        }
        return result;
    }

    public static List<FSMStateBase> CreateState(Character owner, List<FSMStateData> stateDataList)
    {
        List<FSMStateBase> resultList = new List<FSMStateBase>();
        // Output order follows input order. A null input list throws when the foreach starts.
        foreach (var temp in stateDataList)
        {
            var result = FSMFactory.CreateState(owner, temp);
            resultList.Add(result);
        }
        return resultList;
    }

    public static FSMConditionBase CreateCondition(FSMConditionId conditionId)
    {
        FSMConditionBase result = null;
        // Each call builds a new object; conditions hold only their id, and the owner is passed in
        // on each check.
        switch (conditionId)
        {
        case FSMConditionId.None:
            break;
        case FSMConditionId.FindTargetWithoutTheRangeOfAttack:
            result = new FSMConditionFindTargetWithoutTheRangeOfAttack(conditionId);
            break;
        case FSMConditionId.FindTargetWithInTheRangeOfAttack:
            result = new FSMConditionFindTargetWithInTheRangeOfAttack(conditionId);
            break;
        case FSMConditionId.BeDamage:
            result = new FSMConditionBeDamage(conditionId);
            break;
        case FSMConditionId.TargetDeath:
            result = new FSMConditionTargetDeath(conditionId);
            break;
        case FSMConditionId.TargetWithoutTheRangeOfAttack:
            result = new FSMConditionTargetWithoutTheRangeOfAttack(conditionId);
            break;
        case FSMConditionId.TargetWithInTheRangeOfAttack:
            result = new FSMConditionTargetWithInTheRangeOfAttack(conditionId);
            break;
        case FSMConditionId.AttackTimesEnough:
            result = new FSMConditionAttackTimesEnough(conditionId);
            break;
        case FSMConditionId.HpIsZero:
            result = new FSMConditionHpIsZero(conditionId);
            break;
        case FSMConditionId.HpIsnotZero:
            result = new FSMConditionHpIsnotZero(conditionId);
            break;
        case FSMConditionId.CanResurrecte:
            result = new FSMConditionCanResurrecte(conditionId);
            break;
        case FSMConditionId.CannotResurrecte:
            result = new FSMConditionCannotResurrecte(conditionId);
            break;
        case FSMConditionId.LostTarget:
            result = new FSMConditionLostTarget(conditionId);
            break;
        case FSMConditionId.PlayAnimationEnd:
            result = new FSMConditionPlayAnimationEnd(conditionId);
            break;
        case FSMConditionId.NotFoundAssitTarget:
            result = new FSMConditionNotFoundAssitTarget(conditionId);
            break;
        }
        return result;
    }

    public static List<FSMConditionBase> CreateCondition(List<FSMConditionId> conditionIdList)
    {
        List<FSMConditionBase> resultList = new List<FSMConditionBase>();
        // Order is kept, so conditions are tested in the same order as the map list they came
        // from.
        foreach (var temp in conditionIdList)
        {
            var result = FSMFactory.CreateCondition(temp);
            resultList.Add(result);
        }
        return resultList;
    }
    
    /// <summary>
    /// Builds the default graph with Idle as the start state. Each state's map list is tested
    /// top-down, and the first passing condition wins.
    /// </summary>
    public static FSMData CreateDefaultData()
    {
        var mapIdle1 = new FSMConditionToStateMap(FSMConditionId.FindTargetWithoutTheRangeOfAttack, FSMStateId.Pursue);
        var mapIdle2 = new FSMConditionToStateMap(FSMConditionId.FindTargetWithInTheRangeOfAttack, FSMStateId.Attack);
        var mapIdle3 = new FSMConditionToStateMap(FSMConditionId.BeDamage, FSMStateId.BeDamage);
        var mapIdle4 = new FSMConditionToStateMap(FSMConditionId.HpIsZero, FSMStateId.Death);
        // Idle tests out-of-range before in-range, and both search and store a target. With no
        // enemy found both fail, BeDamage never passes, and HpIsZero decides. With a target in
        // range, Attack wins over Death because HpIsZero is tested last.
        var mapListIdle = new List<FSMConditionToStateMap>
        {
            mapIdle1,
            mapIdle2,
            mapIdle3,
            mapIdle4
        };
        var stateDataIdle = new FSMStateData(FSMStateId.Idle, mapListIdle);

        var mapPursue1 = new FSMConditionToStateMap(FSMConditionId.TargetDeath, FSMStateId.Idle);
        var mapPursue2 = new FSMConditionToStateMap(FSMConditionId.TargetWithInTheRangeOfAttack, FSMStateId.Attack);
        var mapPursue3 = new FSMConditionToStateMap(FSMConditionId.LostTarget, FSMStateId.Idle);
        var mapPursue4 = new FSMConditionToStateMap(FSMConditionId.HpIsZero, FSMStateId.Death);
        // Priority comes from the list, not from the variable names. Pursue tests TargetDeath,
        // then in-range, then HpIsZero, and LostTarget last.
        var mapListPursue = new List<FSMConditionToStateMap>
        {
            mapPursue1,
            mapPursue2,
            mapPursue4,
            mapPursue3
        };
        var stateDataPursue = new FSMStateData(FSMStateId.Pursue, mapListPursue);

        var mapAttack1 = new FSMConditionToStateMap(FSMConditionId.TargetDeath, FSMStateId.Idle);
        var mapAttack2 = new FSMConditionToStateMap(FSMConditionId.TargetWithoutTheRangeOfAttack, FSMStateId.Pursue);
        var mapAttack3 = new FSMConditionToStateMap(FSMConditionId.AttackTimesEnough, FSMStateId.Skill);
        var mapAttack4 = new FSMConditionToStateMap(FSMConditionId.HpIsZero, FSMStateId.Death);
        // AttackTimesEnough comes after both range checks, so reaching 3 attacks only leads to
        // Skill while the target is alive and still in range.
        var mapListAttack = new List<FSMConditionToStateMap>
        {
            mapAttack1,
            mapAttack2,
            mapAttack3,
            mapAttack4
        };
        var stateDataAttack = new FSMStateData(FSMStateId.Attack, mapListAttack);

        var mapSkill01 = new FSMConditionToStateMap(FSMConditionId.PlayAnimationEnd, FSMStateId.Attack);
        var mapSkill02 = new FSMConditionToStateMap(FSMConditionId.HpIsZero, FSMStateId.Death);
        // Skill returns to Attack when its animation ends. FSMStateSkill clears the attack count
        // on entry, so Attack needs 3 more attacks before the next skill.
        var mapListSkill = new List<FSMConditionToStateMap>
        {
            mapSkill01,
            mapSkill02
        };
        var stateDataSkill = new FSMStateData(FSMStateId.Skill, mapListSkill);

        var mapFindAssitTarget1 = new FSMConditionToStateMap(FSMConditionId.TargetWithoutTheRangeOfAttack, FSMStateId.Pursue);
        var mapFindAssitTarget2 = new FSMConditionToStateMap(FSMConditionId.TargetWithInTheRangeOfAttack, FSMStateId.Attack);
        var mapFindAssitTarget4 = new FSMConditionToStateMap(FSMConditionId.HpIsZero, FSMStateId.Death);
        // This state has no searching condition; it relies on a target already stored on the
        // owner.
        var mapListFindAssitTarget = new List<FSMConditionToStateMap>
        {
            mapFindAssitTarget1,
            mapFindAssitTarget2,
            mapFindAssitTarget4
        };
        var stateDataFindAssitTarget = new FSMStateData(FSMStateId.FindAssitTarget, mapListFindAssitTarget);


        var mapBeDamage1 = new FSMConditionToStateMap(FSMConditionId.HpIsZero, FSMStateId.Death);
        var mapBeDamage2 = new FSMConditionToStateMap(FSMConditionId.HpIsnotZero, FSMStateId.Idle);
        // IsDeath is either true or false, so exactly one of these passes and BeDamage always
        // leaves on its first condition check.
        var mapListBeDamage = new List<FSMConditionToStateMap>
        {
            mapBeDamage1,
            mapBeDamage2,
        };
        var stateDataBeDamage = new FSMStateData(FSMStateId.BeDamage, mapListBeDamage);

        var mapDeath1 = new FSMConditionToStateMap(FSMConditionId.CanResurrecte, FSMStateId.Resurrecte);
        var mapDeath2 = new FSMConditionToStateMap(FSMConditionId.CannotResurrecte, FSMStateId.CharacterOver);
        // The same split on m_canResurrecte means Death always leaves on its first check, to
        // Resurrecte or to CharacterOver.
        var mapListDeath = new List<FSMConditionToStateMap>
        {
            mapDeath1,
            mapDeath2
        };
        var stateDataDeath = new FSMStateData(FSMStateId.Death, mapListDeath);

        var mapResurrecte1 = new FSMConditionToStateMap(FSMConditionId.PlayAnimationEnd, FSMStateId.Idle);
        // Resurrecte stays until the animation manager reports the current clip finished, then
        // returns to Idle.
        var mapListResurrecte = new List<FSMConditionToStateMap>
        {
            mapResurrecte1,
        };
        var stateDataResurrecte = new FSMStateData(FSMStateId.Resurrecte, mapListResurrecte);

        // A null map list becomes empty, so CharacterOver is terminal.
        var stateDataCharacterOver = new FSMStateData(FSMStateId.CharacterOver, null);




        // Each state id appears once here, so GetState's first-match lookup finds exactly one
        // state per id.
        var stateDataList = new List<FSMStateData>
        {
            stateDataIdle,
            stateDataPursue,
            stateDataAttack,
            stateDataSkill,
            stateDataFindAssitTarget,
            stateDataBeDamage,
            stateDataDeath,
            stateDataResurrecte,
            stateDataCharacterOver
        };

        var fsmData = new FSMData(
            FSMStateId.Idle, //状态机里的默认状态
            stateDataList //状态数据列表
        );
        return fsmData;
    }
}
