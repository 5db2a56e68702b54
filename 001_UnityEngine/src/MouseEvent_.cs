/*
 * Turns two-finger pinches into camera zoom. Through the static CanControlMouse, it blocks other
 * mouse control during a pinch and for m_delayCanControlTimeMax seconds after it ends. Any frame
 * without exactly two touches clears the zoom state and counts that delay down.
 */
using UnityEngine;

public class MouseEvent_ : MonoBehaviour
{
	public static float m_delayCanControlTimeMax = 0.2f;

	private float m_lastDistance;

	public static float m_delayCanControlTime;

	public static bool CanControlMouse
	{
		get
		{
			return MouseEvent_.m_delayCanControlTime <= 0f;
		}
	}

	private void Update()
	{
		// While teaching is active or there is no camera, nothing runs, so the delay also stops
		// counting down.
		if (TT2ControlCenter.Instance == null || (TT2ControlCenter.Instance.m_teacherMgr != null && TT2ControlCenter.Instance.m_teacherMgr.IsTeaching) || TT2ControlCenter.Instance.m_cam == null)
		{
			return;
		}
		if (Input.touchCount == 2)
		{
			Touch touch = Input.GetTouch(0);
			Touch secondTouch = Input.GetTouch(1);
			MouseEvent_.m_delayCanControlTime = MouseEvent_.m_delayCanControlTimeMax;
			if (touch.phase == TouchPhase.Moved || secondTouch.phase == TouchPhase.Moved)
			{
				// Zero marks the first moving frame of a pinch, which only records the finger
				// spacing.
				if (this.m_lastDistance == 0f)
				{
					this.m_lastDistance = Vector3.Distance(touch.position, secondTouch.position);
				}
				else
				{
					float fingerDistance = Vector3.Distance(touch.position, secondTouch.position);
					// Fingers moving from 300 to 280 pixels apart pass 20 times the camera factor;
					// spreading them passes a negative value.
					TT2ControlCenter.Instance.m_cam.OnTwoMouseMove((this.m_lastDistance - fingerDistance) * TT2ControlCenter.Instance.m_cam.m_mobileMouseScrollWheel);
					this.m_lastDistance = fingerDistance;
				}
			}
		}
		else
		{
			TT2ControlCenter.Instance.m_cam.m_isZooming = false;
			this.m_lastDistance = 0f;
			if (MouseEvent_.m_delayCanControlTime > 0f)
			{
				MouseEvent_.m_delayCanControlTime -= Time.deltaTime;
			}
		}
	}
}
