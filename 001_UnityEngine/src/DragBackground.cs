/*
 * Passes each drag event's pointer delta to the control center camera's OnDragMove.
 */
using UnityEngine.EventSystems;

public class DragBackground : TT2_MouseEventBase
{
	protected override void OnDrag_Inherit(PointerEventData eventData)
	{
		TT2ControlCenter.Instance.m_cam.OnDragMove(eventData.delta);
	}
}
