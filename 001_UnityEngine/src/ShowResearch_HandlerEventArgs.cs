/*
 * Requests the research popout for one building equipment, a field that serialization skips as
 * NonSerialized.
 */
using System;

    public class ShowResearch_HandlerEventArgs : ShowPopout_HandlerEventArgs
    {
    [NonSerialized]
        public ObjBuildingEquipmentData m_equipment;
        public ShowResearch_HandlerEventArgs(ObjBuildingEquipmentData data) : base(EPopoutType.Research)
        {
        m_equipment = data;
        }
    }
