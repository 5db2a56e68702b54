/*
 * A home-screen mission button showing one mission's name, description and progress. While
 * teaching is active, it shows the current teaching step if that step is a mission and hides
 * otherwise. Outside teaching, it shows the main home mission with a red-dot count of completable
 * missions, and hides when there are no missions. It refreshes on several mission and teaching
 * events and once through InitSelf. Clicks are ignored during teaching.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIPopoutButton_Mission : UIPopoutButton, IInitSelf {

  //打点,任务名称,任务描述,进度条
  //界面外显示当前任务的进度
  public Text m_nameTx;
  public Text m_descTx;
  public Slider m_progressSlider;
  public Text m_progressTx;
  public GameObject m_completeObj;

  public GameObject m_redPoint;
  public Text m_redPointTx;
  public TT2Animation m_anims_1;
  public TT2Animation m_anims_2;

  /// <summary>
  /// Completable count from the previous refresh. It starts at 0, so the first refresh with any
  /// completable mission counts as a rise.
  /// </summary>
  private int m_lastCanCompleteMissionCount;

  public void InitSelf() {
    RefreshUI();
  }

  protected override System.Collections.Generic.List<SysEventData> GetUIEventMap_() {
    System.Collections.Generic.List<SysEventData> list = base.GetUIEventMap_();
    list.Add(new SysEventData(EEventType.UpdateTeacherMission, RefreshUI));
    list.Add(new SysEventData(EEventType.Teacher_Finish, RefreshUI));
    list.Add(new SysEventData(EEventType.MissionCanComplete, RefreshUI));
    list.Add(new SysEventData(EEventType.Popout_CreateMissionItem, RefreshUI));
    list.Add(new SysEventData(EEventType.Mission_UpdateMission, RefreshUI));
    return list;
  }

  /// <summary>
  /// Adapts RefreshUI to the event-handler signature.
  /// </summary>
  private bool RefreshUI(IEvent evt) {
    RefreshUI();
    return true;
  }

  private void RefreshUI() {
    if (TT2ControlCenter.Instance.m_teacherMgr.IsTeaching) {
      //显示教学系统任务
      ShowTeacherMissions();
    } else {
      //显示主线任务
      ShowMissions();
    }
  }

  private void ShowTeacherMissions() {
    // The red dot is never shown while teaching.
    TT2Helper.SetGameObjectActive(m_redPoint, false);

    bool isTeacherMission = TT2ControlCenter.Instance.m_teacherMgr.IsTeacherMission;
    if (isTeacherMission) {
      TT2Helper.SetGameObjectActive(gameObject, true);

      // ProgressSlider is assigned straight to the slider value, and the text reads progress/max,
      // for example 2/5.
      ObjTeacherDataMission data = Singleton<GameSaver>.Instance.Recoder.m_teacher.m_teacherData as ObjTeacherDataMission;
      TT2Helper.SetText(m_nameTx, data.m_TEACHER.MISSION_NAME);
      TT2Helper.SetText(m_descTx, data.m_TEACHER.MISSION_DESC);
      if (m_progressSlider) {
        m_progressSlider.value = data.ProgressSlider;
      }
      TT2Helper.SetText(m_progressTx, string.Format("{0}/{1}", data.Progress, data.m_maxProgress));
      TT2Helper.SetGameObjectActive(m_completeObj, data.CanComplete);

      return;
    } else {
      TT2Helper.SetGameObjectActive(gameObject, false);
    }
  }

  private void ShowMissions() {
    //获取可以完成的任务数
    int m_missionCompleteCount = Singleton<GameSaver>.Instance.Recoder.m_mission.MissionCanCompleteCount();
    // The player operation is logged only when the count rises. A drop just updates the stored
    // value.
    if (m_lastCanCompleteMissionCount != m_missionCompleteCount) {
      if (m_lastCanCompleteMissionCount < m_missionCompleteCount) {
        //记录任务可以完成打点
        TT2ControlCenter.Instance.PlayerOperation(EPlayerOperationType.MissionCanComplete);
      }
      m_lastCanCompleteMissionCount = m_missionCompleteCount;
    }

    if (Singleton<GameSaver>.Instance.Recoder.m_mission.m_missionDatas.Count > 0) {
      TT2Helper.SetGameObjectActive(gameObject, true);

      TT2Helper.SetGameObjectActive(m_redPoint, m_missionCompleteCount > 0);
      // Both animations run while any mission can be completed. When none can, they stop, with a
      // different argument for each.
      if (m_missionCompleteCount > 0) {
        TT2Helper.SetText(m_redPointTx, m_missionCompleteCount);
        m_anims_1.StartAnim();
        m_anims_2.StartAnim();
      } else {
        m_anims_1.Stop(false);
        m_anims_2.Stop(true);
      }
      // With no main home mission, the texts keep whatever they last showed.
      ObjMissionData m_data = Singleton<GameSaver>.Instance.Recoder.m_mission.GetMainHomeMission();
      if (m_data != null) {
        TT2Helper.SetText(m_nameTx, m_data.m_DATA.NAME);
        TT2Helper.SetText(m_descTx, m_data.m_DATA.DESCRIPTION);
        if (m_progressSlider) {
          m_progressSlider.value = m_data.ProgressSlider;
        }
        TT2Helper.SetText(m_progressTx, m_data.ProgressTx);
        TT2Helper.SetGameObjectActive(m_completeObj, m_data.CanComplete);
      }

      //触发主界面按钮状态刷新
      UnitySingleton<TeacherConditionMrg>.Instance.OnUpdateMissionList();
      return;
    }

    TT2Helper.SetGameObjectActive(gameObject, false);
  }

  /// <summary>
  /// During teaching the click never reaches the base handler.
  /// </summary>
  protected override void BtnOnClickListener() {
    if (TT2ControlCenter.Instance.m_teacherMgr.IsTeaching == false) {
      base.BtnOnClickListener();
    }
  }
}
