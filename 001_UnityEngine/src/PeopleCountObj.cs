/*
 * Shows or hides a target object depending on whether the people count has reached the current
 * area's unlock threshold. It checks once on Awake and again on every UpdatePeopleCount event.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using GAME;

public class PeopleCountObj : UIPrefab {
    public GameObject m_targetObj;

    protected override void Awake_Inherit() {
        UpdatePeopleCount();
    }

    protected override SysEventData[] GetUIEventMap() {
        return new SysEventData[] {
            new SysEventData(EEventType.UpdatePeopleCount, UpdatePeopleCount),
        };
    }

    bool UpdatePeopleCount(IEvent args = null) {
        // A count equal to the threshold already shows the object.
        TT2Helper.SetGameObjectActive(m_targetObj, TT2ControlCenter.Instance.m_peopleMgr.m_peopleCount >= Singleton<GameSaver>.Instance.Recoder.m_map.m_area.m_CURRENT_DATA.UNLOCK_PEOPLE_COUNT);

        return true;
    }
}
