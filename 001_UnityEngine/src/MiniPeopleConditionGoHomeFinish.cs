/*
 * Passes once the go-home walk has set GoHomeFinish, either on arrival or when no path was found.
 */
using UnityEngine;

public class MiniPeopleConditionGoHomeFinish : MiniPeopleConditionBase {

    protected override bool ConditionComplete(StrollPeopleData stateData) {
        return stateData.m_stateType == EMiniPeopleStateType.GoHomeFinish;
    }
}
