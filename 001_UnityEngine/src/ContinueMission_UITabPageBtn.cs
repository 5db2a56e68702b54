/*
 * A tab button for one mission type. When the tab is filled, it reads the type from its slot in
 * the data list, writes that type's name from the type table into every linked label, and
 * refreshes a red dot that shows while at least one mission of the type can be completed. The dot
 * refreshes again on every Popout_CreateMissionItem event. Turning the tab on fires
 * SelectMissionType_HandlerEventArgs with the type.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ContinueMission_UITabPageBtn : UITabPageBtn {

  public List<Text> m_names = new List<Text>();
  public GameObject m_redPoint;

  private int m_type;

  protected override SysEventData[] GetUIEventMap() {
    return new SysEventData[] {
      new SysEventData(EEventType.Popout_CreateMissionItem, UpdateRedPoint)
    };
  }

  protected override void SetData_Inherit(IList datas, int index) {
    base.SetData_Inherit(datas, index);

    // The list entry must be a boxed int. Any other element type throws on this cast.
    m_type = (int)datas[index];
    foreach (Text item in m_names) {
      TT2Helper.SetText(item, DICT_CONTINUE_MISSION_TYPE.Para[m_type].NAME);
    }
    UpdateRedPoint();
  }

  protected override void OnTabChange(bool isOn) {
    if (isOn) {
      GameSystem.EventMgr.TriggerEvent(new SelectMissionType_HandlerEventArgs(m_type));
    }
  }

  private bool UpdateRedPoint(IEvent evt = null) {
    TT2Helper.SetGameObjectActive(m_redPoint, Singleton<GameSaver>.Instance.Recoder.m_mission.MissionCanCompleteCount(m_type) > 0);
    return true;
  }

}
