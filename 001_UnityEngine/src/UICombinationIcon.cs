/*
 * Shows one building series inside a combination row. SetData_Inherit treats the list entry as a
 * series id and shows that type's name and its level-1 building's icon. SetLock sets every lock
 * object and every normal object to opposite visibility.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UICombinationIcon : UIPrefab
{
    public Text m_name;
    public Image m_icon;
    public List<GameObject> m_lockObj = new List<GameObject>();
    public List<GameObject> m_normalObj = new List<GameObject>();
    protected override void SetData_Inherit(IList datas, int index)
    {
        // Unboxing requires the entry to be a boxed int; any other type throws
        // InvalidCastException.
        int id = (int)datas[index];
        BUILDING_TYPE_ID_DATA data;
        DICT_BUILDING_TYPE_ID.Para.TryGetValue(id, out data);
        // An unknown id leaves the name and icon unchanged.
        if (data != null)
        {
            TT2Helper.SetText(m_name, data.NAME);
            var icon = TT2Helper.GetPrefabIcon(TT2Helper.GetBuildingLevel1IdBySeriesId(id));
            TT2Helper.LoadSprite(m_icon, icon.m_iconName, icon.m_iconAtlas);
        }
    }

    public void SetLock(bool isLock)
    {
        m_normalObj.ForEach(x => TT2Helper.SetGameObjectActive(x, !isLock));
        m_lockObj.ForEach(x => TT2Helper.SetGameObjectActive(x, isLock));
    }
}
