/*
 * Keeps a serializable record of unlocked buildings, grouped by series, as a list of
 * ObjUnlockBuildingData entries. AddNewBuildingId maps a building ID to its series and creates
 * that series entry the first time it is seen. It then lets the entry record the ID and fires
 * red-point and shop-refresh events. The query methods scan the same list by building ID, series
 * ID or building type. Each series entry carries a red-point flag, which CheckBuildingSeries
 * clears and IsBuildingSeriesNeedShowRedPoint reads.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.Developer;

namespace GAME
{
    [Serializable]
    public class ObjBuildingUnlockRecoder
    {
        /// <summary>
        /// 建筑解锁状态,费解的链式结构每个建筑信息之间关系比较复杂
        /// </summary>
        public List<ObjUnlockBuildingData> m_unlockBuildingData = new List<ObjUnlockBuildingData>();
         
        /// <summary>
        /// 商店购买或者研究科技树解锁
        /// </summary>
        public AddNewBuildingRes AddNewBuildingId(int buildingId)
        {
            AddNewBuildingRes res = new AddNewBuildingRes() { m_buildingId = buildingId };
            int seriesId = TT2Helper.GetSeriesId(buildingId);
            // Find returns the first entry for the series. A null result means the series was
            // never recorded, so a new entry is appended and the result is flagged as a new
            // series.
            ObjUnlockBuildingData unlockBuildingData = m_unlockBuildingData.Find(x => x.m_seriesId == seriesId);
            if (unlockBuildingData == null)
            {
                unlockBuildingData = new ObjUnlockBuildingData(seriesId);
                m_unlockBuildingData.Add(unlockBuildingData);
                res.m_newBuildingSeriesId = true;
            }

            // The series entry reports whether this building ID was newly added or already
            // present.
            res.m_newBuildingId = unlockBuildingData.AddNewBuildingId(buildingId);
            if(res.m_newBuildingId)
            {
                GameSystem.EventMgr.TriggerEvent(new GameEvent(EEventType.UpdateResearchRedPoint));
                // The level-up flag needs a newly added ID, a level of 2 or more, and a House or
                // Factory type. For example, a level-1 house or a level-3 skill building leaves it
                // false.
                if(TT2Helper.GetBuildingLevel(buildingId) >= 2 && (TT2Helper.GetBuildingType(buildingId) == EBuildingType.House || TT2Helper.GetBuildingType(buildingId) == EBuildingType.Factory))
                {
                    res.m_buildingLevelUpPf = true;
                }
            }
            // Unlike the research event, the shop refresh fires on every call, even when the ID
            // was already recorded.
            GameSystem.EventMgr.TriggerEvent(new GameEvent(EEventType.UpdateShopNewStyleItem));
            return res;
        }

        public bool BuildingIdIsUnlock(int buildingId)
        {
            // Linear scan over every series and its unlocked IDs, returning on the first match. It
            // returns false when the list is empty.
            foreach(var v in this.m_unlockBuildingData)
            {
                foreach(var unlockBuildingId in v.m_unlockBuildingIds)
                {
                    if(unlockBuildingId.m_buildingId == buildingId)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public bool SeriesIdIsUnlock(int seriesId)
        {
            return m_unlockBuildingData.Exists(x => x.m_seriesId == seriesId);
        }

        public bool BuildingTypeIsUnlock(EBuildingType buildingType)
        {
            // Walks the building-series table and keeps series whose TYPE equals the enum value.
            // It returns true as soon as any of those series has an unlock entry.
            foreach ( var v in DICT_BUILDING_TYPE_ID.Para)
            {
                if(v.Value.TYPE == (int)buildingType)
                {
                    
                    if(SeriesIdIsUnlock(v.Key))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public int GetMaxLevelUnlockBuildingIDWithSeriesID(int seriesId)
        {
            for (int i = 0; i < m_unlockBuildingData.Count; i++)
            {
                if (seriesId == m_unlockBuildingData[i].m_seriesId)
                {
                    return m_unlockBuildingData[i].GetMaxLevelUnlockBuildingID();
                }
            }
            // Returns 0 when no entry exists for the series.
            return 0;
        }

        public void CheckBuildingSeries(int seriesID)
        {
            ObjUnlockBuildingData unlockBuildingData = this.m_unlockBuildingData.Find(x => x.m_seriesId == seriesID);
            if (unlockBuildingData != null)
            {
                // Unknown series are ignored, so the flag is only cleared on an existing entry.
                unlockBuildingData.m_needShowRedPoint = false;
            }
        }

        public bool IsBuildingSeriesNeedShowRedPoint(int seriesID)
        {
            ObjUnlockBuildingData unlockBuildingData = this.m_unlockBuildingData.Find(x => x.m_seriesId == seriesID);
            if (unlockBuildingData != null)
            {
                return unlockBuildingData.m_needShowRedPoint;
            }
            return false;
        }
    }
}
