/*
 * Builds a row or column of NGUI toggle tabs under m_tabsRoot whenever m_tabCount changes. Update
 * checks this every frame, and ExecuteInEditMode makes it run in the editor as well. Each tab is a
 * copy of m_tabPrefab with a UIToggle in m_toggleGroup and a copy of m_highLight as its active
 * sprite. Content is then either one m_contentPrefab per tab, or whatever onCreateCustomContents
 * adds through AddContent(idx, type). Each content object is registered in its tab's
 * UIToggledObjects activate list. onCreated is raised after every rebuild.
 */
using System.Collections.Generic;
using UnityEngine;

[ExecuteInEditMode]
public class DaldanexTab : VeldaDexBase
{
    public UISprite m_highLight;
    [Tooltip("选中状态偏移")]
    public Vector2 m_highLightOffset;

    /// <summary>
    /// 标签根节点
    /// </summary>
    public GameObject m_tabsRoot;
    public GameObject m_tabPrefab;
    public int m_tabCount;

    private int m_lastTabCount;

    public int m_tabSpacing = 10;

    [HideInInspector]
    public List<GameObject> m_tabs = new List<GameObject>();
    public int m_toggleGroup = 1;

    public LayoutType m_layoutType;

    [HideInInspector]
    public List<GameObject> m_contents = new List<GameObject>();
    public GameObject m_contentsRoot;
    public bool m_isCustomContent;
    public GameObject m_contentPrefab;
    public List<GameObject> m_contentTypes;

    void Awake()
    {
        m_name = "DaldanexLogic - Tab";
        // Without custom content, the current count is treated as already built. Refresh then
        // creates nothing until m_tabCount changes. With custom content, m_lastTabCount stays 0,
        // so a nonzero count builds on start.
        if (!m_isCustomContent)
        {
            m_lastTabCount = m_tabCount;
        }
    }

    protected override void OnStart()
    {
        base.OnStart();
        if (!isComponentValid(m_tabPrefab)) return;
        if (!isComponentValid(m_highLight)) return;
        if (m_isCustomContent)
        {
            foreach (var contentPrefab in m_contentTypes)
            {
                if (!isComponentValid(contentPrefab)) return;
            }
        }
        else
        {
            if (!isComponentValid(m_contentPrefab)) return;
        }
        // The template highlight is hidden, while each tab's copy is activated in AddChild.
        m_highLight.gameObject.SetActive(false);
        Refresh();
    }

    void OnEnable()
    {

    }

    void OnDisable()
    {

    }

    void Update()
    {
        Refresh();
    }

    void Refresh()
    {
        // Rebuilding happens only when the count changes. Each rebuild destroys and recreates
        // every tab and every content object.
        if (m_tabCount == m_lastTabCount) return;
        //清理并创建
        CreateTabs();

        RefreshTabs();
        //创建Tab创建完成
        if (onCreated != null)
        {
            onCreated();
        }

        m_lastTabCount = m_tabCount;
    }

    public delegate void OnCreateCustomContents();
    public OnCreateCustomContents onCreateCustomContents;
    public delegate void OnCreated();
    public OnCreated onCreated;

    private void CreateTabs()
    {
        Clean();
        bool isStart = false;
        for (int i = 0; i < m_tabCount; i++)
        {
            if (i == 0)
            {
                isStart = true;
            }
            else
            {
                isStart = false;
            }
            // Only the first tab starts active, so the group opens on tab 0.
            AddChild<GameObject>(isStart);
        }

        if (!m_isCustomContent)
        {
            CreateContents();
        }
        else
        {
            if (onCreateCustomContents != null)
            {
                onCreateCustomContents();
            }
        }
    }

    private void RefreshTabs()
    {
        if (m_layoutType == LayoutType.Horizontal)
        {
            float x = 0;
            for (int i = 0; i < m_tabs.Count; i++)
            {
                // Positions are reset before reading the widget, so the axis that is not laid out
                // ends at 0.
                m_tabs[i].transform.localPosition = new Vector3(0, 0, 0);
                UIWidget widget = GetNGUIComponent(NGUIType.UIWidget, m_tabs[i]) as UIWidget;
                // Each tab's own width is used. With 120-wide tabs and spacing 10, the x positions
                // are 0, 130 and 260.
                m_tabs[i].transform.localPosition = new Vector3(
                    x + ((widget.width + m_tabSpacing) * i),
                    m_tabs[i].transform.localPosition.y, m_tabs[i].transform.localPosition.z);
            }
        }
        else if (m_layoutType == LayoutType.Vertical)
        {
            float y = 0f;
            for (int i = 0; i < m_tabs.Count; i++)
            {
                m_tabs[i].transform.localPosition = new Vector3(0, 0, 0);
                UIWidget widget = GetNGUIComponent(NGUIType.UIWidget, m_tabs[i]) as UIWidget;
                m_tabs[i].transform.localPosition = new Vector3(
                    m_tabs[i].transform.localPosition.x,
                    y - ((widget.height + m_tabSpacing) * i),
                    m_tabs[i].transform.localPosition.z);
            }
        }
    }

    private void CleanTabs()
    {
        NGUITools.DestroyChildren(m_tabsRoot.transform);
        m_tabs.Clear();
    }

    private T AddChild<T>(bool isStart = false)
    {
        return AddChild<T>(m_tabPrefab, isStart);
    }

    private T AddChild<T>(GameObject prefab, bool isStart)
    {
        GameObject obj = NGUITools.AddChild(m_tabsRoot, prefab);
        m_tabs.Add(obj);
        obj.SetActive(true);

        if (obj.GetComponent<UIToggle>() == null)
        {
            obj.AddComponent<UIToggle>();
        }

        if (obj.GetComponent<BoxCollider>() == null)
        {
            NGUITools.AddWidgetCollider(obj);
        }

        // New lists are created only when the component is added here. A prefab's existing
        // UIToggledObjects keeps its own lists.
        if (obj.GetComponent<UIToggledObjects>() == null)
        {
            UIToggledObjects toggleObjs = obj.AddComponent<UIToggledObjects>();
            toggleObjs.activate = new List<GameObject>();
            toggleObjs.deactivate = new List<GameObject>();
        }

        var toggle = obj.GetComponent<UIToggle>();

        toggle.group = m_toggleGroup;//组
        toggle.startsActive = isStart;

        // Each tab gets its own highlight copy as the toggle's active sprite, placed at
        // m_highLightOffset.
        GameObject hl = NGUITools.AddChild(obj, m_highLight.gameObject);
        toggle.activeSprite = hl.GetComponent<UISprite>();
        hl.SetActive(true);

        hl.transform.localPosition = new Vector3(m_highLightOffset.x, m_highLightOffset.y, 0f);
        T component = obj.GetComponent<T>();
        return component;
    }

    private void CreateContents()
    {
        for (int i = 0; i < m_tabCount; i++)
        {
            AddContent(i, m_contentPrefab);
        }
    }

    private void CleanContents()
    {
        NGUITools.DestroyChildren(m_contentsRoot.transform);
        m_contents.Clear();
    }


    /// <param name="idx">哪一个Tab</param>
    private GameObject AddContent(int idx, GameObject prefab)
    {
        GameObject obj = NGUITools.AddChild(m_contentsRoot, prefab);
        m_contents.Add(obj);
        obj.SetActive(true);

        var toggleObjs = m_tabs[idx].GetComponent<UIToggledObjects>();
        toggleObjs.activate.Add(obj);
        return obj;
    }

    /// <summary>
    /// Intended for onCreateCustomContents. It adds content built from m_contentTypes[type] to tab
    /// idx.
    /// </summary>
    public GameObject AddContent(int idx, int type)
    {
        return AddContent(idx, m_contentTypes[type]);
    }
    private void Clean()
    {
        CleanTabs();
        CleanContents();
    }

}
