/*
 * Filled by ObjBuildingLevelData.AddCardCount. m_res is true when the added cards caused at least
 * one upgrade, and the record keeps the building id and card count from before and after.
 */
namespace UnityEngine.Developer
{
    public class BuildingUpgradeRes
    {
        //增加卡牌数量后是否升级。
        public bool m_res = false;

        public int m_preId;
        public double m_preCardCount;

        public int m_curId;
        public double m_curCardCount;

        //记录客户端进行升级卡牌操作时是否需要进行增加物品图标动效播放。
        public int client_playTween = 0;

        public BuildingUpgradeRes()
        {

        }
    }
}
