/*
 * Sits on each tab and stores its position and its UIToggle. SetToggle links the toggle to a
 * highlight sprite, a toggle group and a starting state.
 */
using UnityEngine;

public class DaldanexTabIndexItem : MonoBehaviour
{
	private UIToggle m_toggle;
	public UIToggle Toggle
	{
		get
		{
			return m_toggle;
		}
		set
		{
			m_toggle = value;
		}
	}
	
	private int m_tabIndex;
	public int TabIndex
	{
		get
		{
			return m_tabIndex;
		}
		set
		{
			m_tabIndex = value;
		}
	}
	
	/// <summary>
	/// TabIndex must be set first, because startsActive compares it with defaultIndex. The offset
	/// is added to the sprite's current position, so each further call shifts it again.
	/// </summary>
	public void SetToggle(UIToggle toggle, int toggleGroup, int defaultIndex, GameObject activeSprite, Vector2 offset)
	{
		Toggle = toggle;
		
		if (Toggle != null)
		{
			Toggle.activeSprite = activeSprite.GetComponent<UISprite>();
			Toggle.activeSprite.gameObject.SetActive(true);
			
			Vector3 highLightPos = activeSprite.transform.localPosition;
			activeSprite.transform.localPosition = new Vector3(highLightPos.x + offset.x, highLightPos.y + offset.y, activeSprite.transform.localPosition.z);
			
			Toggle.group = toggleGroup;
			Toggle.startsActive = TabIndex == defaultIndex;
		}
	}
}
