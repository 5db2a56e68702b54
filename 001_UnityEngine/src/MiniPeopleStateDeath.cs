/*
 * On entry, hands this person's data to the people manager's DestroyStrollPeople.
 */
using UnityEngine;

public class MiniPeopleStateDeath : MiniPeopleStateBase {
    protected override void EnterStateInherit(StrollPeopleData stateData)
    {
        TT2ControlCenter.Instance.m_peopleMgr.DestroyStrollPeople(stateData);
    }
}
