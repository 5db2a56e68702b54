/*
 * Holds the character's name, level, experience and reputation, along with unlock lists derived
 * from the level table. Adding experience can raise several levels at once. Each level change
 * rebuilds the unlock lists by scanning every level row up to the new level. Regular entry reloads
 * the current level's row, because m_DATA is not saved. Reputation is clamped to 0–100 and raises
 * an event only when its value actually changes.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine.Developer
{
    [Serializable]
    public class ObjChar : ISaveData
    {
        public string m_charName = "玩家名字";
        public int m_level = 1;
        public double m_exp = 0;
        public int m_upgradeExp = 0;



        public float m_expProgress = 0f;
        public int m_reputation = 0;
        public int Reputation
        {
            get
            {
                return m_reputation;
            }
            set
            {
                // Example: at 95, adding 10 clamps to 100 and raises one event; adding more after
                // that returns early with no event.
                value = Mathf.Clamp(value,0,100);
                if (value == m_reputation)
                {
                    return;
                }
                var l_preRep = m_reputation;
                m_reputation = Mathf.Clamp(value,0,100);
                if (l_preRep != m_reputation)
                {
                    GameSystem.EventMgr.TriggerEvent(new GameEvent(EEventType.UpdateReputation));
                }
            }
        }
        //当前等级数据
        [NonSerialized]
        [System.Xml.Serialization.XmlIgnore]
        public CHAR_LEVEL_DATA m_DATA;
        public List<int> m_unlockBuildingSeriesIds = new List<int>();
        public List<int> m_unlockFactorySeriesIds = new List<int>();
        public List<int> m_unlockBuildingProductionIds = new List<int>();

        public List<int> m_unlockBusinessmanSeriesIds = new List<int>();
        [NonSerialized]
        [System.Xml.Serialization.XmlIgnore]
        private CharAddExpRes upgradeRes = new CharAddExpRes();

        public ObjChar() { }

        public void OnFirstEnterGame()
        {
            // Assigning through the property clamps the configured start value and raises the
            // reputation event if it differs from 0.
            Reputation = DICT_SERVER_CONSTANT.Para[6001].VALUE1;
        }

        public void OnMorrowEnterGame()
        {

        }

        public void OnEnterGame(int offlineSeconds)
        {
            // Finds the row whose LEVEL equals m_level. If none matches, m_DATA stays null and
            // m_upgradeExp keeps its saved value.
            foreach (var l_item in DICT_CHAR_LEVEL.Para)
            {
                if (l_item.Value.LEVEL == m_level)
                {
                    SetData(l_item.Value);
                    break;
                }
            }
        }
        public void ChangeReputation(int value)
        {
            Reputation += value;
        }

        //增加经验值并返回升级成功的次数
        public CharAddExpRes AddExp(double exp)
        {
            // Zero or negative experience returns null instead of a result.
            if(exp <= 0)
            {
                return null;
            }

            // The result object is recreated if null and reused across calls, so a result kept
            // from an earlier call is overwritten by the next.
            if (upgradeRes == null)
            {
                upgradeRes = new CharAddExpRes();
            }
            upgradeRes.Reset();

            upgradeRes.m_preLevel = upgradeRes.m_curLevel = m_level;
            m_exp += exp;
            if (Upgrade())
            {
                upgradeRes.m_upgrade = true;
                upgradeRes.m_curLevel = m_level;
            }
            UpdateExpProgress();
            return upgradeRes;
        }

        private void UpdateExpProgress()
        {
            // Example: 30 of 120 gives 0.25. A requirement of 0 gives 0 instead of dividing by
            // zero.
            this.m_expProgress = m_upgradeExp > 0 ?Mathf.Clamp01((float)(m_exp / m_upgradeExp)) : 0;
        }

        //true:升级成功
        //false:升级失败
        private bool Upgrade()
        {
            //经验值没达到
            if (m_exp < m_upgradeExp)
            {
                return false;
            }
            // At the top level no next row exists, so experience keeps accumulating past the
            // requirement.
            var l_nextLevel = m_level + 1;
            CHAR_LEVEL_DATA l_nextLevelData = null;
            if (!DICT_CHAR_LEVEL.Para.TryGetValue(l_nextLevel, out l_nextLevelData))
            {
                return false;
            }
            var l_upgradeRes = false;

            if (m_exp >= m_upgradeExp)
            {
                l_upgradeRes = true;
                // Example: 250 experience with 100 needed at level 1 and 120 at level 2 leaves 150
                // at level 2, and the recursion then leaves 30 at level 3.
                m_exp -= m_upgradeExp;
                m_level = l_nextLevel;
                SetData(l_nextLevelData);
                //可以升多级
                Upgrade();
            }
            return l_upgradeRes;
        }

        /// <summary>
        /// Rebuilds the building, factory and production unlock lists from every level row at or
        /// below m_level, then builds the businessman list the same way.
        /// </summary>
        private void SetData(CHAR_LEVEL_DATA DATA)
        {
            m_DATA = DATA;
            m_upgradeExp = DATA.UPGRADE_EXP;

            m_unlockBuildingSeriesIds.Clear();
            m_unlockFactorySeriesIds.Clear();
            m_unlockBuildingProductionIds.Clear();
            foreach (var l_item in DICT_CHAR_LEVEL.Para)
            {
                var l_buildingSeriesId = l_item.Value.UNLOCK_BUILDING_TYPE_ID;
                if (l_buildingSeriesId > 0 
                    && m_level >= l_item.Value.LEVEL
                    && TT2Helper.AddItem(m_unlockBuildingSeriesIds, l_buildingSeriesId))
                {
                    var l_buildingId = TT2Helper.GetBuildingLevel1IdBySeriesId(l_buildingSeriesId);
                    var l_buildingType = TT2Helper.GetBuildingType(l_buildingId);
                    // Only Factory series also go into the factory list and, when the factory
                    // table has the level-1 building, add its product id.
                    switch (l_buildingType)
                    {
                        case EBuildingType.Factory:
                            TT2Helper.AddItem(m_unlockFactorySeriesIds, l_buildingSeriesId);
                            BUILDING_FACTORY_DATA l_buildingData = null;
                            if (DICT_BUILDING_FACTORY.Para.TryGetValue(l_buildingId, out l_buildingData))
                            {
                                TT2Helper.AddItem(m_unlockBuildingProductionIds, l_buildingData.PRODUCT_ID);
                            }
                            break;

                    }
                }
            }

            m_unlockBusinessmanSeriesIds.Clear();
            foreach (var l_item in DICT_CHAR_LEVEL.Para)
            {
                if (l_item.Value.UNLOCK_BUSINESSMAN_KIND_ID != 0&& l_item.Value.LEVEL <= m_level)
                {
                    TT2Helper.AddItem(m_unlockBusinessmanSeriesIds, l_item.Value.UNLOCK_BUSINESSMAN_KIND_ID);
                }
            }
        }

        //商人可以解锁
        public bool BusinessmanCanUnlock(int seriesId)
        {
            // Reads the character held by the game saver, not this instance's list.
            return Singleton<GameSaver>.Instance.Recoder.m_char.m_unlockBusinessmanSeriesIds.Contains(seriesId);
        }
    }
}
