/*
 * Passes once the sign-holding state has walked back home and set HoldUpASignFinish.
 */
using UnityEngine;

public class MiniPeopleConditionHoldUpASignFinish : MiniPeopleConditionBase {
    protected override bool ConditionComplete(StrollPeopleData stateData) {
        return stateData.m_stateType == EMiniPeopleStateType.HoldUpASignFinish;
    }
}
