/*
 * Fills a combine hint: every slot in m_buildingIcons shows one prefab's icon, and
 * m_nextLevelBuildingIcon shows the building it becomes at the next level. ShowTips does the same
 * from an event's first parameter, then shows the panel.
 */
using UnityEngine.UI;
using UnityEngine;

public class UIBuildingCombineTips : UIBase
{
    public Image[] m_buildingIcons;
    public Image m_nextLevelBuildingIcon;

    bool ShowTips(IEvent evt)
    {
        var prefabID = (int)evt.GetParam1();
        SetData(prefabID);
        Show();
        return false;
    }
    protected override void OnShowed(IEvent evt)
    {
    }
    protected override void OnHided(IEvent evt)
    {
        base.OnHided(evt);
    }

    public void SetData(int prefabID)
    {
        for (int i = 0; i < m_buildingIcons.Length; i++)
        {
            TT2Helper.LoadSprite(m_buildingIcons[i], TT2Helper.GetPrefabIcon(prefabID));
        }
        TT2Helper.LoadSprite(m_nextLevelBuildingIcon, TT2Helper.GetPrefabIcon(TT2Helper.GetNextLevelBuildingId(prefabID)));
    }
}
