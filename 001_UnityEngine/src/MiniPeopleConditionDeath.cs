/*
 * Passes when the home cell or the work cell is no longer useful, or when the person has been
 * marked as able to die.
 */
using UnityEngine;

public class MiniPeopleConditionDeath : MiniPeopleConditionBase {
    protected override bool ConditionComplete(StrollPeopleData stateData) {
        return !stateData.m_homeCell.m_useful || !stateData.m_workCell.m_useful || stateData.m_canGoDie;
    }

}
