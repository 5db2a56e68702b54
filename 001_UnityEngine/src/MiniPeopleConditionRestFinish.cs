/*
 * Passes once the rest state's wait has run out and set RestFinish.
 */
using UnityEngine;

public class MiniPeopleConditionRestFinish : MiniPeopleConditionBase
{

	protected override bool ConditionComplete(StrollPeopleData stateData) {
        return stateData.m_stateType == EMiniPeopleStateType.RestFinish;
    }

}
