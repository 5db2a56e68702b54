/*
 * Two-state toggle that shows m_onObject while Value is true and m_offObject while it is false. A
 * click on either object flips the value and reports it through onValueChange.
 */
using System;
using UnityEngine;

public class DaldanexSwitch : VeldaDexBase
{
	public Action<bool> onValueChange;
	
	public GameObject  m_onObject;
	public GameObject  m_offObject;
	
	private bool m_value;
	public bool Value
	{
		get
		{
			return m_value;
		}
		set
		{
			m_value = value;
			
			if (m_onObject != null)
			{
				m_onObject.SetActive(m_value);
			}
			
			if (m_offObject != null)
			{
				m_offObject.SetActive(!m_value);
			}
		}
	}
	
	void Awake()
	{
		m_name = "DaldanexLogic - Switch";
	}
	
	protected override void OnStart()
	{
		base.OnStart();
		
		// A click on the visible "on" object turns the value off, which hides that object and
		// shows the other. SetValue changes state without raising onValueChange.
		UIEventListener.Get(m_onObject).onClick = (_) =>
		{
			Value = false;
			
			if (onValueChange != null)
				onValueChange(Value);
		};
		
		UIEventListener.Get(m_offObject).onClick = (_) =>
		{
			Value = true;
			
			if (onValueChange != null)
				onValueChange(Value);
		};
	}
	
	void OnEnable()
	{
	
	}
	
	void OnDisable()
	{
	
	}
	
	void Update()
	{
	
	}
	
	public void SetValue(bool value)
	{
		Value = value;
	}
}
