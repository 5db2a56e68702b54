/*
 * Extends the simple tab strip by pairing tab i with content page m_contents[i]. After the base
 * class builds the tabs, each tab's UIToggledObjects gets its page in the activate list, so
 * selecting a tab shows its page.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

[ExecuteInEditMode]
public class DaldanexTabCustom : DaldanexTabSimple
{
	[Tooltip("内容页")]
	public List<GameObject> m_contents;
	
	void Awake()
	{
		m_name = "DaldanexLogic - TabCustom";
		
		if(m_highLight != null)
			m_highLight.gameObject.SetActive(false);
		
		// A count mismatch only logs a warning: extra tabs get no page and extra pages stay
		// unlinked.
		if (m_tabs.Count != m_contents.Count)
		{
			Debugger.LogWarning("[VeldaDex]The number of content pages is not equal to the number of Tabs.");
		}
		
		if (m_contents != null)
		{
			m_lastTabSpacing = m_tabSpacing;
			m_lastTabCount = m_tabCount;
			CreateChildren(m_tabCount);
		}
	}
	
	protected override void OnStart()
	{
		base.OnStart();
	}
	
	protected override void CreateChildren(int tabCount, IList datas = null, List<object> userData = null)
	{
		// Data and user data are passed on so the tabs built here are filled with data.
		base.CreateChildren(m_tabCount = tabCount, datas, userData);
		// This must run after the base rebuild, because the base replaces m_tabs with newly
		// created tab objects.
		AddContent(m_tabs, m_contents);
	}
	
	void AddContent(List<GameObject> tab, List<GameObject> content)
	{
		if (tab == null || content == null)
		{
			return;
		}
		
		for (int i = 0; i < m_tabs.Count; i ++)
		{
			UIToggledObjects toggleObject = tab[i].GetComponent<UIToggledObjects>();
			if (toggleObject == null)
			{
				toggleObject = tab[i].AddComponent<UIToggledObjects>();
			}
			
			if (i < m_contents.Count)
			{
				toggleObject.activate.Add(content[i]);
			}
		}
	}
	
	public List<GameObject> GetContents()
	{
		return m_contents;
	}
}
