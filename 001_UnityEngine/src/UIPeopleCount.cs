/*
 * Shows the people count as text on each UpdatePeopleCount event. It plays an animation when the
 * count differs from the people manager's previous count.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UIPeopleCount : UIBase {
    public Text m_text;
    public Animation m_peopleAnim;

    ////////////////////////////监听事件/////////////////////
    protected override SysEventData[] GetUIEventMap() {
        return new SysEventData[] {
            new SysEventData(EEventType.UpdatePeopleCount, UpdatePeopleCount),
        };
    }

    bool UpdatePeopleCount(IEvent args) {
        int index = TT2ControlCenter.Instance.m_peopleMgr.m_peopleCount;

        // The animation plays only on a change, and it is skipped when no Animation is assigned.
        if(index != TT2ControlCenter.Instance.m_peopleMgr.m_lastPeopleCount) {
            if(m_peopleAnim != null) {
                m_peopleAnim.Play();
            }
        }

        TT2Helper.SetText(m_text, "{0}", index);

        return true;
    }
}
