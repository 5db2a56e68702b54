/*
 * Passes once the run to work ends, either on arrival or when pathing fails.
 */
using UnityEngine;

public class MiniPeopleConditionRunFinish : MiniPeopleConditionBase {

    protected override bool ConditionComplete(StrollPeopleData stateData) {
        return m_stateData.m_stateType == EMiniPeopleStateType.RunFinish;
    }
}
