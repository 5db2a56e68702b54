/*
 * Keeps the list of live labels, which register in Awake and unregister on destroy, and forwards a
 * language change to each one. Null entries are skipped, and registering the same label twice adds
 * it twice.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DaldanexLabelManager : Singleton<DaldanexLabelManager>
{
    List<DaldanexLabel> m_labelList = new List<DaldanexLabel>();

    public void RegisterLabel(DaldanexLabel daldanexLabel){
        m_labelList.Add(daldanexLabel);
    }
    public void UnregisterLabel(DaldanexLabel daldanexLabel) {
        if (m_labelList.Contains(daldanexLabel))
        {
            m_labelList.Remove(daldanexLabel);
        }
    }

    public void OnLanguageChange()
    {
        foreach (var label in m_labelList)
        {
            if (label != null)
            {
                label.OnLanguageChange();
            }
        }
    }
}
