/*
 * Tracks card-based upgrade progress for building series. On first entry it creates one progress
 * record for each building series whose upgrade type is Card. Adding cards goes to the record
 * whose needed card id matches. Lookups map a building id to its series record. The next-day and
 * regular entry hooks do nothing.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine.Developer
{
    //升级建筑系统
    [Serializable]
    public class ObjBuildingLevel : ISaveData
    {
        public List<ObjBuildingLevelData> m_buildingLevelDatas = new List<ObjBuildingLevelData>();

        public ObjBuildingLevel() { }

        public void OnFirstEnterGame()
        {
            // Clearing first makes repeated first-entry calls rebuild the list instead of adding
            // duplicates.
            m_buildingLevelDatas.Clear();
            foreach (var l_item in DICT_BUILDING_TYPE_ID.Para)
            {
                var l_type = TT2Helper.GetBuildingUpgradeType(l_item.Key);
                if (l_type == EBuildingUpgradeType.Card)
                {
                    m_buildingLevelDatas.Add(new ObjBuildingLevelData(l_item.Key));
                }
            }
        }

        public void OnMorrowEnterGame()
        {
            
        }

        public void OnEnterGame(int offlineSeconds)
        {
            
        }

        //增加卡牌数量
        public BuildingUpgradeRes AddCard(int itemId,double count)
        {
            BuildingUpgradeRes res = null;
            foreach (var l_levelData in m_buildingLevelDatas)
            {
                // Only the first record needing this card receives the cards. Returns null when no
                // record matches.
                if(l_levelData.m_needCardId == itemId)
                {
                    res = l_levelData.AddCardCount(count);
                    break;
                }
            }
            return res;
        }

        //根据id获取升级数据
        public ObjBuildingLevelData GetLevelData(int buildingId)
        {
            ObjBuildingLevelData data = null;
            foreach (var l_levelData in m_buildingLevelDatas)
            {
                if (l_levelData.m_seriesId == TT2Helper.GetSeriesId(buildingId))
                {
                    data = l_levelData;
                    break;
                }
            }
            return data;
        }
    }
}
