/*
 * Requests the businessman-upgrade popout for one businessman's data; NonSerialized makes
 * serialization skip that field.
 */
using System;

    public class ShowBusinessmanUpgrade_HandlerEventArgs : ShowPopout_HandlerEventArgs
    {
    [NonSerialized]
        public ObjBusinessmanData m_objBusinessmanData;
        public ShowBusinessmanUpgrade_HandlerEventArgs(ObjBusinessmanData obj) : base(EPopoutType.BusinessmanUpgrade)
        {
        m_objBusinessmanData = obj;
        }
    }
