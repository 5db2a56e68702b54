/*
 * One row in the mission list. It shows the mission's name, description, progress and reward
 * items, and switches the claim button and completion markers by state. A click on the row or on
 * the button tries to complete the mission. On success it reports the completion, flies each
 * reward icon, plays the completion animation, and after that animation fires
 * Popout_CreateMissionItem so listeners rebuild and refresh.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIPopoutMissionItem : UIPrefab {

  //[打点,任务名称,进度描述,进度条]

  public Text m_nameTx;
  public Text m_descTx;
  public Slider m_progressSlider;
  public Text m_progressTx;
  public TT2Grid m_rewardGrid;
  public Button m_comlpeteBtn;
  public GameObject m_finilyCompleteObj;
  public Animation m_completeAnim;
  public List<GameObject> m_completeObjs = new List<GameObject>();

  [System.NonSerialized]
  private ObjMissionData m_data;

  /// <summary>
  /// The button is wired only when it is assigned. Both the button and a click on the row call
  /// OnClickItem.
  /// </summary>
  protected override void Awake_Inherit() {

    if (m_comlpeteBtn) {
      m_comlpeteBtn.onClick.AddListener(() => {
        OnClickItem();
      });
    }
  }


  protected override void SetData_Inherit(System.Collections.IList datas, int index) {
    // An entry that is not ObjMissionData becomes null, and the next line then throws.
    m_data = datas[index] as ObjMissionData;

    TT2Helper.SetText(m_nameTx, m_data.m_DATA.NAME);
    TT2Helper.SetText(m_descTx, m_data.m_DATA.DESCRIPTION);
    TT2Helper.SetValue(m_progressSlider, m_data.ProgressSlider);

    if (m_rewardGrid) {
      m_rewardGrid.CreateChildren(m_data.GetRewards());
    }

    TT2Helper.SetText(m_progressTx, m_data.ProgressTx);

    // Completion markers show for a mission that is claimable or already complete.
    m_completeObjs.ForEach(x => {
      TT2Helper.SetGameObjectActive(x, m_data.CanComplete || m_data.m_isComplete);
    });

    TT2Helper.SetGameObjectActive(m_comlpeteBtn.gameObject, m_data.CanComplete);
    // The final badge needs a completed mission that is the final one of its series.
    TT2Helper.SetGameObjectActive(m_finilyCompleteObj, m_data.m_isComplete && TT2Helper.MissionIsFinally(m_data.m_missionId));
  }

  protected override void OnPointerClick_Inherit(PointerEventData eventData) {
    OnClickItem();
  }

  private void OnClickItem() {

    // The result decides everything that follows. On failure, nothing else happens.
    CompleteMissionRes res = Singleton<GameSaver>.Instance.Recoder.m_mission.Complete(m_data);
    if (res.m_res) {
      //周常任务完成
      UnitySingleton<GameDataManager>.Instance.OnDailyMissionComplete(m_data.m_missionId);
      var control = TT2ControlCenter.Instance;
      control.PlayerOperation(EPlayerOperationType.CompleteMission);
      //金币银币的浮空效果
      UIItem[] items = m_rewardGrid.GetComponentsInChildren<UIItem>();
      foreach (var item in items) {
        GameSystem.EventMgr.TriggerEvent(new UIItemFly_HandlerEventArgs(item.transform.position, null, item.m_data, EAddItemType.ui));
      }

      //播放完成动画
      float animTime = 0f;
      if (m_completeAnim != null) {
        TT2Helper.PlayAnim(m_completeAnim, null, false, false);
        // The delay equals the length of the animation's clip, or 0 when there is no animation.
        animTime = m_completeAnim[m_completeAnim.clip.name].length;
      }

      // The rebuild waits for the animation, so the row is not replaced while it is still playing.
      new CommonTimer(animTime, null, false, () => {
        //如果是第一个完成,那么触发,用来获取下一个任务
        GameSystem.EventMgr.TriggerEvent(new GameEvent(EEventType.Popout_CreateMissionItem));
      });
    }
  }
}
