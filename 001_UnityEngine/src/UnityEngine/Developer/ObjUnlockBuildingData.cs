/*
 * Records one unlocked building series: when it was unlocked, which building ids in it are
 * unlocked (each with its own timestamp), and whether a red point should show. The building type
 * is read from the series table only in the id-taking constructor, and it decides the red-point
 * flag.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine.Developer
{
    [Serializable]
    public class ObjUnlockBuildingData
    {
        //系列Id
        public int m_seriesId;
        //解锁时间戳
        public int m_unlockTimeStamp;
        //解锁的建筑的id
        public List<ObjUnlockBuildingId> m_unlockBuildingIds= new List<ObjUnlockBuildingId>();

        public bool m_needShowRedPoint;
        private EBuildingType m_buildingType;
        public ObjUnlockBuildingData()
        {
        }

        public ObjUnlockBuildingData(int seriesId) 
        {
            m_seriesId = seriesId;
            m_unlockTimeStamp = TimeHelper.GetTimeStamp();
            BUILDING_TYPE_ID_DATA DATA = null;
            if(DICT_BUILDING_TYPE_ID.Para.TryGetValue(m_seriesId,out DATA))
            {
                // An unknown series logs a warning and leaves the type at its default value.
                m_buildingType = (EBuildingType)DATA.TYPE;
            }
            else
            {
                Debugger.LogWarning("[lumo] 无法从BUILDING_TYPE_ID表读取解锁建筑类型{0}的相关数据", seriesId);
            }
        }


        public bool AddNewBuildingId(int buildingId)
        {
            ObjUnlockBuildingId unlockEntry = m_unlockBuildingIds.Find(x=>x.m_buildingId == buildingId);
            if(unlockEntry == null)
            {
                unlockEntry = new ObjUnlockBuildingId(buildingId);
                m_unlockBuildingIds.Add(unlockEntry);
                // Each newly added id sets the flag from the type, true only for House or Factory.
                // A duplicate returns false and leaves the flag unchanged.
                m_needShowRedPoint = m_buildingType == EBuildingType.House || m_buildingType == EBuildingType.Factory;
                return true;
            }
            return false;
        }

        public int GetMaxLevelUnlockBuildingID()
        {
            // Returns the id with the highest level, keeping the earliest on ties. Returns 0 when
            // the list is empty or every level is 0 or below.
            int id = 0;
            int curLevel = 0;
            for(int i = 0; i < m_unlockBuildingIds.Count; i++)
            {
                int level = TT2Helper.GetBuildingLevel(m_unlockBuildingIds[i].m_buildingId);
                if(level > curLevel)
                {
                    curLevel = level;
                    id = m_unlockBuildingIds[i].m_buildingId;
                }
            }
            return id;
        }

    }
}
