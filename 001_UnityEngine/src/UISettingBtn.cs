/*
 * Clicking this button fires Setting_Show on the event bus; the base class filters out drags and
 * long presses.
 */
using UnityEngine;

public class UISettingBtn : TT2_MouseEventBase
{
    protected override void OnPointerClick_Inherit(UnityEngine.EventSystems.PointerEventData eventData)
    {
        GameSystem.EventMgr.TriggerEvent(new GameEvent(EEventType.Setting_Show));
    }
}
