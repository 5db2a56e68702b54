/*
 * Requests the character level-up popout with a last level and a list of new building cards; the
 * constructor takes the level first.
 */
using System.Collections.Generic;

    public class UIUpgradeLevel_HandlerEventArgs : ShowPopout_HandlerEventArgs
    {
        public List<ObjBuildingCard> m_newBuildings;
        public int m_lastLevel;
        public UIUpgradeLevel_HandlerEventArgs(int lastLevel,List<ObjBuildingCard> items) : base(EPopoutType.CharLevelUp)
        {
                m_newBuildings = items;
            m_lastLevel = lastLevel;
        }
    }
