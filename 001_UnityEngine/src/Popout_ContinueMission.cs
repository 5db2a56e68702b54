/*
 * Lists the missions of one type under a row of tabs, one tab per unlocked type. On show, the tabs
 * are built and the first unlocked type is listed. A tab event stores the new type and rebuilds
 * the list. A Popout_CreateMissionItem event rebuilds the list for the type already stored. The
 * list holds the type's open missions plus each completed final mission whose series has no open
 * entry. It is sorted and then the scroll view is reset.
 */
using System.Collections.Generic;

public class Popout_ContinueMission : PopoutBase {

  public UITabPage m_tab;
  public TT2Grid m_grid;
  public UnityEngine.UI.ScrollRect m_sr;

  protected override SysEventData[] GetUIEventMap() {
    return new SysEventData[] {
      new SysEventData(EEventType.Popout_CreateMissionItem, CreateItems),
      new SysEventData(EEventType.SelectMissionType, SelectMissionType)
    };
  }

  protected override void OnShowed(IEvent evt) {
    base.OnShowed(evt);

    System.Collections.Generic.List<int> unlockMissionTypes = TT2Helper.GetUnlockMissionTypes;
    m_tab.Init<ContinueMission_UITabPageBtn>(unlockMissionTypes);
    // With no unlocked types, no type is stored and the grid is left unbuilt.
    if (unlockMissionTypes.Count > 0) {
      m_currentSelectType = unlockMissionTypes[0];
      CreateItems(m_currentSelectType);
    }
  }

  private bool SelectMissionType(IEvent evt) {
    var arg = evt as SelectMissionType_HandlerEventArgs;
    m_currentSelectType = arg.m_type;
    CreateItems(arg.m_type);
    return true;
  }

  private bool CreateItems(IEvent evt = null) {
    CreateItems(m_currentSelectType);
    return true;
  }

  /// <summary>
  /// Filtering reads m_currentSelectType, not the type argument, so callers set that field before
  /// calling.
  /// </summary>
  private void CreateItems(int type) {
    //先添加未完成任务
    List<ObjMissionData> list = Singleton<GameSaver>.Instance.Recoder.m_mission.m_missionDatas.FindAll(x => x.m_DATA.SORT == m_currentSelectType);
    //再添加已经完成的任务,显示一个最终的任务
    foreach (var item in Singleton<GameSaver>.Instance.Recoder.m_mission.m_completeDatas) {
      // A completed mission is kept only if it is the final one of its series and no mission
      // already in the list is in the same series, as judged by a Yes result.
      if (item.m_DATA.SORT == m_currentSelectType &&
          TT2Helper.MissionIsFinally(item.m_missionId) &&
          list.Exists(x => TT2Helper.MissionInTheSameSeries(x.m_missionId, item.m_missionId) == TT2Helper.EMissionInTheSameSeriesRes.Yes) == false) {
        list.Add(item);
      }
    }

    // The comparer sets the display order, and CreateChildren then builds one grid child per entry
    // in that order.
    list.Sort(new ObjMissionData.ObjContinueMissionData_Comparer());
    m_grid.CreateChildren(list);

    TT2Helper.ResetPosition(m_sr);
  }

  public int m_currentSelectType;

}
