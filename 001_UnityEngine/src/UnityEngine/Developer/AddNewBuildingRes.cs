/*
 * Result of adding a building: its id, plus flags for a new series, a new id and a level-up
 * unlock.
 */
namespace UnityEngine.Developer
{
    public class AddNewBuildingRes
    {
        //新建筑Id
        public int m_buildingId;
        //新建筑系列
        public bool m_newBuildingSeriesId = false;
        //新建筑Id
        public bool m_newBuildingId = false;
        //解锁建筑等级提升
        public bool m_buildingLevelUpPf = false;

        public AddNewBuildingRes()
        {

        }
    }
}
