/*
 * Builds tab buttons from a data list through TT2Grid.CreateChildren and puts each button's toggle
 * into m_group, so the toggles switch each other off.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UITabPage : MonoBehaviour
{
    public ToggleGroup m_group;
    public TT2Grid m_toggleBtnGrid;

    public List<T> Init<T>(System.Collections.IList datas) where T : UITabPageBtn
    {
        if (m_toggleBtnGrid && datas != null) {
            List<T> list = m_toggleBtnGrid.CreateChildren<T>(datas);
            foreach (T item in list) {
                item.m_toggle.group = m_group;
            }
            return list;
        }
        // Returns null when the grid is unset or datas is null.
        return null;
    }
}
