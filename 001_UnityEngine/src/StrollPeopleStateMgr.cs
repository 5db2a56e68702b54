/*
 * Passes the people's state data to StateMgrBase unchanged; it adds no behavior of its own.
 */
using UnityEngine;

public class StrollPeopleStateMgr : StateMgrBase {

    public StrollPeopleStateMgr(StateDataBase stateData) : base(stateData) {
    }
}
