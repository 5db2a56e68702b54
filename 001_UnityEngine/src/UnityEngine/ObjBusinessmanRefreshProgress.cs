/*
 * One refresh charge: the item and amount it costs, and whether it has been spent. It counts as
 * free when either the item id or the count is 0.
 */
using System;

namespace UnityEngine
{
    [Serializable]
    public class ObjBusinessmanRefreshProgress
    {
        public int m_needItemId;
        public int m_needItemCount;
        public bool m_used;
        public bool IsFree
        {
            get
            {
                return m_needItemId == 0 || m_needItemCount == 0;
            }
        }
        public ObjBusinessmanRefreshProgress() { }
        public ObjBusinessmanRefreshProgress(int id,int count)
        {
            m_needItemId = id;
            m_needItemCount = count;
        }
    }
}
