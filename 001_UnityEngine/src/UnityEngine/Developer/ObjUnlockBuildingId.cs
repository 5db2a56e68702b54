/*
 * Pairs one unlocked building id with the timestamp taken when the id-taking constructor runs; the
 * empty constructor leaves both at 0.
 */
using System;

namespace UnityEngine.Developer
{
    [Serializable]
    public class ObjUnlockBuildingId
    {
        //建筑Id
        public int m_buildingId;
        //解锁时间戳
        public int m_unlockTimeStamp;

        public ObjUnlockBuildingId()
        {

        }
        
        public ObjUnlockBuildingId(int buildingId)
        {
            m_buildingId = buildingId;
            m_unlockTimeStamp = TimeHelper.GetTimeStamp();
        }
    }
}
