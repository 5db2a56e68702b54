/*
 * Any pointer click on this prefab calls TT2ControlCenter.UnlockNewStage.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class UIGM_UnlockState : UIPrefab
{
    protected override void OnPointerClick_Inherit(PointerEventData eventData) {
        TT2ControlCenter.Instance.UnlockNewStage();
    }
}
