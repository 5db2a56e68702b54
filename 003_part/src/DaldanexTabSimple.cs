/*
 * Builds a horizontal or vertical strip of tabs cloned from m_tabPrefab under m_tabsRoot, with one
 * selected at a time. AddChild gives each clone a UIToggle in m_toggleGroup, a collider, a
 * UIToggledObjects, a copy of m_highLight and a DaldanexTabIndexItem that holds its position. A
 * click sets Index, which raises onSwitch and turns that tab's toggle on. Update, which also runs
 * in edit mode, rebuilds every tab when m_tabSpacing or m_tabCount differs from the values last
 * built; SetTabs rebuilds them from a data list.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

[ExecuteInEditMode]
public class DaldanexTabSimple : VeldaDexBase
{
	[Tooltip("Tab被选中的状态")]
	public UISprite m_highLight;
	[Tooltip("选中状态偏移")]
	public Vector2 m_highLightOffset = new Vector2(0, 0);
	[Tooltip("Tab间隔")]
	public int m_tabSpacing = 10;
	[Tooltip("Tab父物体")]
	public GameObject m_tabsRoot;
	[Tooltip("Tab预制体")]
	public DaldanexTabItem m_tabPrefab;
	[Tooltip("Tab物体数量")]
	public int m_tabCount;
	/// <summary>
	/// Together with m_lastTabSpacing, these are the values the current tabs were built with;
	/// Update compares against them.
	/// </summary>
	protected int m_lastTabCount;
	[Tooltip("Tab排版")]
	public LayoutType m_tabLayoutType;
	protected int m_lastTabSpacing;
	[Tooltip("ToggleGroup")]
	public int m_toggleGroup = 1;
	[Tooltip("内容页父物体")]
	public GameObject m_contentsRoot;
	[Tooltip("内容页GameObject")]
	public GameObject m_content;
	[HideInInspector]
	public List<GameObject> m_tabs = new List<GameObject>();
	
	public delegate void OnSwitch(int index);
	
	public OnSwitch onSwitch;
	
	private int m_defaultIndex;
	private int m_index;
	/// <summary>
	/// Every set raises onSwitch, even for the tab already selected. The toggle is switched on only
	/// when a tab exists at that position.
	/// </summary>
	public int Index
	{
		get
		{
			return m_index;
		}
		set
		{
			m_index = value;
			if (onSwitch != null)
				onSwitch(m_index);
			
			if (m_tabs.Count > m_index)
				m_tabs[m_index].GetComponent<DaldanexTabIndexItem>().Toggle.value = true;
		}
	}
	
	private IList m_datas;
	public IList Datas
	{
		get
		{
			return m_datas;
		}
		set
		{
			m_datas = value;
		}
	}
	
	void Awake()
	{
		m_name = "DaldanexLogic - TabSimple";
		
		if(m_highLight != null)
			m_highLight.gameObject.SetActive(false);
		
		#region initialzation check
		if (m_tabCount <= 0)
		{
			return;
		}
		
		if (m_tabPrefab == null || m_tabsRoot == null)
		{
			return;
		}
		#endregion
		
		m_lastTabSpacing = m_tabSpacing;
		m_lastTabCount = m_tabCount;
		
		if (m_datas != null && m_datas.Count > 0)
		{
			CreateChildren(Datas.Count);
		}
		else
		{
			CreateChildren(m_tabCount);
		}
	}
	
	protected override void OnStart()
	{
		base.OnStart();
	}
	
	protected virtual void Update()
	{
		if (m_tabPrefab == null)
		{
			return;
		}
		
		if (m_lastTabSpacing != m_tabSpacing || m_lastTabCount != m_tabCount)
		{
			if (m_datas != null && m_datas.Count > 0)
			{
				CreateChildren(Datas.Count);
			}
			else
			{
				CreateChildren(m_tabCount);
			}
			
			m_lastTabSpacing = m_tabSpacing;
			m_lastTabCount = m_tabCount;
		}
	}
	
	/// <summary>
	/// A negative count leaves the tabs unchanged; a count of zero removes all of them.
	/// </summary>
	protected virtual void CreateChildren(int tabCount, IList datas = null, List<object> userData = null)
	{
		if (tabCount < 0)
		{
			return;
		}
		
		CleanTabs();
		
		m_lastTabCount = m_tabCount = tabCount;
		// The list from CreateTabs replaces m_tabs, which AddChild also appended to during the
		// loop.
		m_tabs = CreateTabs<DaldanexTabItem>(m_tabCount, datas, userData);
		
		RefreshTabs(m_tabs);
	}
	
	void CleanTabs()
	{
		NGUITools.DestroyChildren(m_tabsRoot.transform);
		m_tabs.Clear();
	}
	
	List<GameObject> CreateTabs<T>(int tabCount, IList datas = null, List<object> userData = null) where T : DaldanexTabItem
	{
		List<GameObject> tabs = new List<GameObject>();
		for (int i = 0; i < tabCount; ++i)
		{
			GameObject tab = AddChild(m_tabPrefab.gameObject, i);
			tabs.Add(tab);
			UIEventListener.Get(tab).onClick = OnTabClick;
			
			if (datas != null)
			{
				T t = tab.GetComponent<T>();
				t.FillItem(datas, i, userData);
			}
		}
		return tabs;
	}
	
	/// <summary>
	/// Each position is the tab's widget size plus spacing, multiplied by its place in the list.
	/// With width 100 and spacing 10, tab 2 sits at x 220; vertical layout runs downward, so with
	/// height 100 tab 2 sits at y -220. Each step uses that tab's own widget, so the layout assumes
	/// all tabs are the same size.
	/// </summary>
	void RefreshTabs(List<GameObject> tabs)
	{
		if (m_tabLayoutType == LayoutType.Horizontal)
		{
			float left = 0f;
			for (int i = 0; i < tabs.Count; ++i)
			{
				tabs[i].transform.localPosition = Vector3.zero;
				
				UIWidget widget = tabs[i].GetComponentInChildren<UIWidget>();
				tabs[i].transform.localPosition = new Vector3(left + (widget.width + m_tabSpacing) * i, tabs[i].transform.localPosition.y, tabs[i].transform.localPosition.z);
			}
		}
		else if (m_tabLayoutType == LayoutType.Vertical)
		{
			float top = 0f;
			for (int i = 0; i < tabs.Count; ++i)
			{
				tabs[i].transform.localPosition = Vector3.zero;
				
				UIWidget widget = tabs[i].GetComponentInChildren<UIWidget>();
				tabs[i].transform.localPosition = new Vector3(tabs[i].transform.localPosition.x, top - (widget.height + m_tabSpacing) * i, tabs[i].transform.localPosition.z);
			}
		}
	}
	
	/// <summary>
	/// m_highLight must be set, because it is cloned into every tab. m_defaultIndex is never
	/// assigned in this class, so it is 0 and the first tab starts active.
	/// </summary>
	GameObject AddChild(GameObject prefab, int index)
	{
		GameObject go = NGUITools.AddChild(m_tabsRoot, prefab);
		m_tabs.Add(go);
		
		go.SetActive(true);
		UIToggle toggle = go.GetComponent<UIToggle>();
		if (toggle == null)
		{
			toggle = go.AddComponent<UIToggle>();
		}
		
		if (go.GetComponent<BoxCollider>() == null)
		{
			NGUITools.AddWidgetCollider(go);
		}
		
		if (go.GetComponent<UIToggledObjects>() == null)
		{
			UIToggledObjects toggleObject = go.AddComponent<UIToggledObjects>();
			toggleObject.activate = new List<GameObject>();
			toggleObject.deactivate = new List<GameObject>();
		}
		
		GameObject highLight = NGUITools.AddChild(go, m_highLight.gameObject);
		
		DaldanexTabIndexItem indexItem = go.GetComponent<DaldanexTabIndexItem>();
		if (indexItem == null)
		{
			indexItem = go.AddComponent<DaldanexTabIndexItem>();
		}
		
		indexItem.TabIndex = index;
		indexItem.SetToggle(toggle, m_toggleGroup, m_defaultIndex, highLight, m_highLightOffset);
		
		return go;
	}
	
	/// <summary>
	/// Clicks on objects without a DaldanexTabIndexItem are ignored.
	/// </summary>
	void OnTabClick(GameObject tab)
	{
		DaldanexTabIndexItem indexItem = tab.GetComponent<DaldanexTabIndexItem>();
		if (indexItem != null)
		{
			Index = (tab.GetComponent<DaldanexTabIndexItem>().TabIndex);
		}
	}
	
	public void SetTabs<T>(IList datas, List<object> userData = null) where T : DaldanexTabItem
	{
		// m_tabCount and the last count both take the data count, so Update sees no change and
		// does not rebuild. Index then selects the default tab and raises onSwitch.
		CreateChildren(m_tabCount = datas.Count, datas, userData);
		Index = m_defaultIndex;
	}
	
	public List<GameObject> GetTabs()
	{
		return m_tabs;
	}
	
	public void ResetTabsIndex()
	{
		Index = 0;
	}
}
