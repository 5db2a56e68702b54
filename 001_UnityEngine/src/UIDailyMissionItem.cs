/*
 * Grid entry for one daily-mission condition. The grid fills it by calling SetData_Inherit with
 * the whole data list and this entry's index. It first toggles the complete and incomplete objects
 * by the condition's m_isEnough flag. It then writes the same values into every icon, name and
 * count text in its lists, based on the condition's subtype. A building-level condition shows the
 * building and its level badge, and a collection condition shows the needed item and hides the
 * badges.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIDailyMissionItem : UIPrefab
{
    public GameObject m_completeObj;
    public GameObject m_nonCompleteObj;

    /// <summary>
    /// Each element of these lists receives the same value. An empty list is simply skipped.
    /// </summary>
    public List<Image> m_icon = new List<Image>();
    public List<Text> m_nameTx = new List<Text>();
    public List<Text> m_countTx = new List<Text>();

    public List<Text> m_buildingLevelTxs;
    public List<Image> m_buildingLevels;

    protected override void SetData_Inherit(IList datas, int index)
    {
        // Condition types other than the two cases below fall through to default, so only the
        // complete and incomplete objects are set for them.
        ObjDailyMissionCondition _data = datas[index] as ObjDailyMissionCondition;
        TT2Helper.SetGameObjectActive(m_completeObj, _data.m_isEnough);
        TT2Helper.SetGameObjectActive(m_nonCompleteObj, !_data.m_isEnough);

        switch (_data.m_conditionType)
        {
            default:
                break;
            case EDailyMissionConditionType.BuildingLevel:
                ObjDailyMissionCondition_BuildingLevel _levelData = _data as ObjDailyMissionCondition_BuildingLevel;
                m_icon.ForEach((Image x) =>
                {
                    TT2Helper.LoadSprite(x, TT2Helper.GetPrefabIcon(_levelData.m_buildingId));
                });
                m_nameTx.ForEach((Text x) =>
                {
                    TT2Helper.SetText(x, TT2Helper.GetPrefabName(_levelData.m_buildingId));
                });
                m_countTx.ForEach((Text x) =>
                {
                    // Count text is current over needed, each part formatted by
                    // DoubleTool.ToStringUnit.
                    TT2Helper.SetText(x, "{0}/{1}", DoubleTool.ToStringUnit(_levelData.m_buildingCount), DoubleTool.ToStringUnit(_levelData.m_needBuildingCount));
                });

                // The level shown is looked up from the building id through TT2Helper. It does not
                // come from the condition itself.
                string _buildingLevel = TT2Helper.GetBuildingLevel(_levelData.m_buildingId).ToString();
                m_buildingLevels.ForEach((Image x) =>
                {
                    TT2Helper.SetGameObjectActive(x.gameObject, true);
                });
                m_buildingLevelTxs.ForEach((Text x) =>
                {
                    TT2Helper.SetText(x, _buildingLevel);
                });
                break;
            case EDailyMissionConditionType.Collection:
                ObjDailyMissionCondition_Collection _collectionData = _data as ObjDailyMissionCondition_Collection;
                m_icon.ForEach((Image x) =>
                {
                    TT2Helper.LoadSprite(x, TT2Helper.GetPrefabIcon(_collectionData.m_needItem.m_id));
                });
                m_nameTx.ForEach((Text x) =>
                {
                    TT2Helper.SetText(x, TT2Helper.GetPrefabName(_collectionData.m_needItem.m_id));
                });
                m_countTx.ForEach((Text x) =>
                {
                    TT2Helper.SetText(x, "{0}/{1}", DoubleTool.ToStringUnit(_collectionData.m_collectionCount), DoubleTool.ToStringUnit(_collectionData.m_needItem.m_count));
                });
                // The badges are hidden here because only the building-level case turns them on,
                // and nothing else turns them off.
                m_buildingLevels.ForEach((Image x) =>
                {
                    TT2Helper.SetGameObjectActive(x.gameObject, false);
                });

                break;
        }
    }
}
