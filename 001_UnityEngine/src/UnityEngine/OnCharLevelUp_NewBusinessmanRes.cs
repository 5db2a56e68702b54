/*
 * Grid slots and businessmen opened by a level-up; Reset nulls both before the shared instance is
 * refilled.
 */
using System.Collections.Generic;

namespace UnityEngine
{
    public class OnCharLevelUp_NewBusinessmanRes
    {
        public List<ObjOrderGridData> gridList;
        public List<ObjBusinessmanData> businessmanList;
        public void Reset()
        {
            gridList = null;
            businessmanList = null;
        }
    }
}
