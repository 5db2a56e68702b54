/*
 * Shows the name and unlock text of the map area whose id arrives with the show event, then fires
 * UnlockMapAreaHideUI. A click anywhere on the popout hides it and fires UnlockMapAreaShowUI.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Popout_LandUnlock : PopoutBase, IPointerClickHandler {

  public Text m_landName;
  public Text m_unlockContent;

  protected override void OnShowed(IEvent evt) {
    base.OnShowed(evt);

    var arg = evt as LandUnlock_HandlerEventArgs;
    MAP_AREA_DATA mapArea;
    // If the id is not in the area table, the texts keep their old values, but the hide-UI event
    // still fires.
    if (DICT_MAP_AREA.Para.TryGetValue(arg.m_areaId, out mapArea)) {
      TT2Helper.SetText(m_landName, mapArea.NAME);
      TT2Helper.SetText(m_unlockContent, mapArea.UNLOCK_CONTENT);
    }

    //隐藏ui,显示开荒动画
    GameSystem.EventMgr.TriggerEvent(new GameEvent(EEventType.UnlockMapAreaHideUI));
  }

  public void OnPointerClick(PointerEventData eventData) {
    Hide(null);
    GameSystem.EventMgr.TriggerEvent(new GameEvent(EEventType.UnlockMapAreaShowUI));
  }

}
