/*
 * Requests the combinate-level-up popout for one building id with its list of property data.
 */
using csproto;
using System.Collections.Generic;

    public class CombinateLevelUp_HandlerEventArgs : ShowPopout_HandlerEventArgs
    {
        public int m_buildingId;
        public List<UIBuildingPropertyData> m_propertyDatas = new List<UIBuildingPropertyData>();

        public CombinateLevelUp_HandlerEventArgs(int buildingId, List<UIBuildingPropertyData> propertyDatas) : base(EPopoutType.CombinateLevelUp)
        {
            m_buildingId = buildingId;
            // Replaces the empty list from the field initializer, so a null argument leaves the
            // field null.
            m_propertyDatas = propertyDatas;
        }
    }
