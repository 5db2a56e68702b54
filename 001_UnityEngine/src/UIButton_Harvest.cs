/*
 * Harvest button. Clicking it harvests every building; dragging it carries a harvest effect under
 * the pointer and harvests factories with output as the pointer passes over them. Show and Hide
 * toggle the button with an animation, and m_showState keeps either from replaying when the button
 * is already in that state.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class UIButton_Harvest : TT2_MouseEventBase {
	
	public Animation m_anim;
	public AnimationClip m_showAnim;
	public bool m_useHideAnim;
	public AnimationClip m_hideAnim;
	public int m_playShowAnimSpeed = 1;
	public EUIAnimationState m_showState;

	public CanvasGroup m_canvasGroup;

	private GameObject m_curDrag;
	public Animation m_dargTeachAnim;
	public ParticleSystem  m_dragTeachPs;
	public RectTransform m_teacherTarget;
	public bool m_isTeaching;

	protected override void OnBeginDrag_Inherit ( PointerEventData eventData) {
		// Any leftover effect from an unfinished drag is released first, so only one effect
		// follows the pointer.
		if (m_curDrag != null) {
			UnitySingleton<ObjectManager>.Instance.ReleaseObject(m_curDrag, 3,
				       false, true);
			m_curDrag = null;
		}
		m_curDrag = UnitySingleton<ObjectManager>.Instance.InstantiateObject(EFxType.Fx_Harvest);
	}

	protected override void OnDrag_Inherit ( PointerEventData eventData) {
		if (m_curDrag != null) {
			// Adding 1 to z places the effect one unit in front of the main camera, under the
			// mouse.
			m_curDrag.transform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition + new Vector3(0, 0, 1));
		}
		// This runs on every drag update, so the harvest event repeats while the pointer stays
		// over a factory whose ProductionCount is above zero.
		FloorObj floor = TT2Helper.Get3DCameraRayObj<FloorObj>();
		if (floor != null) {
			var building = TT2ControlCenter.Instance.m_mapData.GetBuildingData(floor.m_data.m_buildinData.m_pos);
			if (building != null) {
				// Non-factory buildings are ignored, and the cast below relies on this type check.
				if (building.m_BUILDING_DATA.m_type != EBuildingType.Factory) {
					return;
				}
				BuildingData_Factory bdFactroy = (BuildingData_Factory)building;
				if (bdFactroy.ProductionCount > 0) {
					GameSystem.EventMgr.TriggerEvent(new HarvestBuilding_HandlerEventArgs(bdFactroy));
				}
			}
		}
	}

	protected override void OnEndDrag_Inherit ( PointerEventData eventData) {
		if (m_curDrag != null) {
			UnitySingleton<ObjectManager>.Instance.ReleaseObject(m_curDrag, 3,
				       false, true);
			m_curDrag = null;
		}
	}

	protected override void OnPointerClick_Inherit ( PointerEventData eventData) {
		TT2ControlCenter.Instance.HarvestAllBuilding();
		if (m_isTeaching) {
			m_isTeaching = false;
		}
	}


	public void Show () {
		if (m_showState != EUIAnimationState.Show) {
			m_showState = EUIAnimationState.Show;
			m_anim.clip = m_anim.GetClip(m_showAnim.name);
			// Speed 1 plays the show clip from its start, and -1 plays it from its end in reverse;
			// any other speed keeps the clip's current time.
			m_anim [m_anim.clip.name].speed = m_playShowAnimSpeed;
			if (m_anim [m_anim.clip.name].speed == 1) {
				m_anim [m_anim.clip.name].time = 0;
			} else if (m_anim [m_anim.clip.name].speed == -1) {
				m_anim [m_anim.clip.name].time = m_anim [m_anim.clip.name].length;
			}            
			m_anim.Play();            
		}
	}

	public void Hide () {
		if (m_showState != EUIAnimationState.Hide) {
			m_showState = EUIAnimationState.Hide;
			if (m_useHideAnim) {
				m_anim.clip = m_anim.GetClip(m_hideAnim.name);
			} else {
				// Without a separate hide clip, the show clip is replayed at the negated speed, so
				// a show speed of 1 becomes -1 and runs from the clip's end back to its start.
				m_anim [m_anim.clip.name].speed = -m_playShowAnimSpeed;
				if (m_anim [m_anim.clip.name].speed == 1) {
					m_anim [m_anim.clip.name].time = 0;
				} else if (m_anim [m_anim.clip.name].speed == -1) {
					m_anim [m_anim.clip.name].time = m_anim [m_anim.clip.name].length;
				}            
			}
			m_anim.Play();            
		}
	}
}
