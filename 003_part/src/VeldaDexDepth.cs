/*
 * Shifts the depth of every UIPanel under this object by m_baseDepth and reports panels that share
 * a depth. OnEnable collects the panels. Update, which also runs in edit mode, calls UpdateDepth
 * whenever m_baseDepth differs from the value applied last.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class VeldaDexDepth : MonoBehaviour
{
    public List<UIPanel> m_panels = new List<UIPanel>();
    public int m_baseDepth;
    private int m_lastBaseDepth;

    void Awake()
    {

    }

    void Start()
    {
        m_lastBaseDepth = m_baseDepth;
    }

    void OnEnable()
    {
        m_panels.Clear();
        UIPanel[] panels = this.gameObject.GetComponentsInChildren<UIPanel>();
        // Reaching 11 panels only logs a warning; all of them are still collected.
        if (panels.Length >= 11)
        {
            Debugger.LogWarning("[VeldaDex] too much panel in this ui scene! {0}",panels.Length);
        }
        for (int i = 0; i < panels.Length; i++)
        {
            UIPanel panel = panels[i];
            m_panels.Add(panel);
        }
    }

    void OnDisable()
    {

    }

    void Update()
    {
        if (m_lastBaseDepth != m_baseDepth)
        {
            UpdateDepth();
        }
    }

    void OnDestroy()
    {

    }

    /// <summary>
    /// Order matters: the old base is removed before the new one is added, so each panel ends at
    /// its own depth plus the new base. From base 0 with depths 1 and 2, a base of 10 gives 11 and
    /// 12; moving to 20 first drops them back to 1 and 2, then gives 21 and 22.
    /// </summary>
    void UpdateDepth()
    {
        RefreshDepth();
        CheckPanelBySameDepth(m_panels);
        NGUITools.AdjustDepth(this.gameObject, m_baseDepth);
        m_lastBaseDepth = m_baseDepth;
    }

    void RefreshDepth()
    {
        for (int i = 0; i < m_panels.Count; i++)
        {
            m_panels[i].depth -= m_lastBaseDepth;
        }
    }

    /// <summary>
    /// Compares every pair and groups the panels at each shared depth without repeats, then logs
    /// one warning per depth. Depths 3, 3, 5, 3 give one warning that lists three panels.
    /// </summary>
    void CheckPanelBySameDepth(List<UIPanel> panels)
    {
        Dictionary<int, List<UIPanel>> coverDepthPanels = new Dictionary<int, List<UIPanel>>();
        for (int i = 0; i < panels.Count; i++)
        {
            for (int j = i + 1; j < panels.Count; j++)
            {
                if (panels[i].depth.Equals(panels[j].depth))
                {
                    if (!coverDepthPanels.ContainsKey(panels[i].depth))
                    {
                        coverDepthPanels.Add(panels[i].depth, new List<UIPanel>());
                    }

                    if (!coverDepthPanels[panels[i].depth].Contains(panels[i]))
                    {
                        coverDepthPanels[panels[i].depth].Add(panels[i]);
                    }

                    if (!coverDepthPanels[panels[i].depth].Contains(panels[j]))
                    {
                        coverDepthPanels[panels[i].depth].Add(panels[j]);
                    }
                }
            }
        }

        foreach (var element in coverDepthPanels)
        {
            string names = "";
            foreach (var item in element.Value)
            {
                names += item.name + " , ";
            }
            Debugger.LogWarning("[VeldaDex] {0} panels have the same depth {1} ! {2} ", element.Value.Count, element.Key, names);
        }
    }
}
