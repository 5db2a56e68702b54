/*
 * Game event of the UIItemFly type carrying a position, building data, an item and an add-item
 * type.
 */
using UnityEngine;

    public class UIItemFly_HandlerEventArgs : GameEvent
    {
        public Vector3 m_pos;
        public BuildingData_Base m_buildingData;
        /// <summary>
        /// Lacks the m_ prefix of the other fields, so the constructor needs this. to tell it from
        /// the parameter.
        /// </summary>
        public ItemData itemData;
    public EAddItemType m_addItemType;

    public UIItemFly_HandlerEventArgs(Vector3 pos, BuildingData_Base buildingData,ItemData itemData,EAddItemType addItemType) : base(EEventType.UIItemFly)
        {
            m_pos = pos;
            m_buildingData = buildingData ;
            this.itemData = itemData;
        m_addItemType = addItemType;
        }
    }
