/*
 * Holds one building series' upgrade state: the current building id and level, which card it needs
 * and how many, and the cards collected so far. One call that adds cards can chain several
 * upgrades. Each upgrade moves to the next-level building id and reloads the card requirement from
 * the skill table.
 */
using System;

namespace UnityEngine.Developer
{
    [Serializable]
    public class ObjBuildingLevelData
    {
        public int m_seriesId;           //建筑系列id
        public int m_buildingId;       //建筑id
        public int m_level;     //当前等级
        public int m_needCardId;//升级需要的卡类型
        public double m_needCardCount;//升级需要的卡数量
        public double m_curCardCount;//当前卡记录

        public float ProgressSlider
        {
            get
            {
                return 0;
            }
        }
        public ObjBuildingLevelData() { }
        public ObjBuildingLevelData(int seriesId)
        {
            m_seriesId = seriesId;
            // Starts from the first building id listed for the series, so the series must list at
            // least one id.
            m_buildingId = TT2Helper.GetBuildingIdsBySeries(m_seriesId)[0];
            m_level = TT2Helper.GetBuildingLevel(m_buildingId);
            m_curCardCount = 0;

            EBuildingType type = TT2Helper.GetBuildingType(m_buildingId);
            // Only Skill buildings set a card requirement here; other types keep needed card id
            // and count at 0.
            switch (type)
            {
                case EBuildingType.Skill:
                    BUILDING_SKILL_DATA data = null;
                    if(DICT_BUILDING_SKILL.Para.TryGetValue(m_buildingId,out data))
                    {
                        m_needCardId = data.UPGRADE_CARD_ID;
                        m_needCardCount = data.UPGRADE_CARD_COUNT;
                    }
                    break;
            }
        }

        //增加卡牌数量
        public BuildingUpgradeRes AddCardCount(double count)
        {
            var l_res = new BuildingUpgradeRes()
            {
                m_preId = m_buildingId,
                m_preCardCount = m_curCardCount,
                m_curId = m_buildingId,
                m_curCardCount = m_curCardCount,
            };
            m_curCardCount += count;
            bool l_triggerUpgrade = false;
            // Example: with 10 needed and 4 held, adding 17 gives 21. The first pass leaves 11 and
            // moves up a level, and if that level also needs 10, a second pass leaves 1. The loop
            // stops when CanUpgrade is false or the cards fall short.
            while (TT2Helper.CanUpgrade(m_buildingId) && m_curCardCount >= m_needCardCount)
            {
                l_triggerUpgrade = true;
                l_res.m_res = true;
                m_curCardCount -= m_needCardCount;

                l_res.m_curId = m_buildingId = TT2Helper.GetNextLevelBuildingId(m_buildingId);
                m_level = TT2Helper.GetBuildingLevel(m_buildingId);

                EBuildingType type = TT2Helper.GetBuildingType(m_buildingId);
                switch (type)
                {
                    case EBuildingType.Skill:
                        BUILDING_SKILL_DATA data = null;
                        if (DICT_BUILDING_SKILL.Para.TryGetValue(m_buildingId, out data))
                        {
                            m_needCardId = data.UPGRADE_CARD_ID;
                            m_needCardCount = data.UPGRADE_CARD_COUNT;
                        }
                        break;
                }
            }
            l_res.m_curCardCount = m_curCardCount;
            if (l_triggerUpgrade)
            {
                // One event is raised per call, however many levels were gained.
                GameSystem.EventMgr.TriggerEvent(new GameEvent(EEventType.UpgradeCardBuilding));
            }
            return l_res;
        }
    }
}
