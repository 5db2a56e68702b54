/*
 * Game event of the UnlockNewBusinessman type carrying the newly unlocked businessmen and a list
 * of order grid data.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

    /// <summary>
    /// 解锁新商人 EventArgs
    /// </summary>
    public class CreateNewBusinessman_HandlerEventArgs : GameEvent
    {
        /// <summary>
        /// 新商人
        /// </summary>
        public List<ObjBusinessmanData> m_businessmanDatas;
        /// <summary>
        /// Stored by reference as passed, like the businessman list; neither list is copied.
        /// </summary>
        public List<ObjOrderGridData> m_gridList;

        public CreateNewBusinessman_HandlerEventArgs(List<ObjBusinessmanData> datas,List<ObjOrderGridData> gridList) : base(EEventType.UnlockNewBusinessman)
        {
            m_businessmanDatas = datas;
            m_gridList = gridList;
        }
    }
