/*
 * Keeps the ordered list of refresh charges behind the businessman refresh button. Reset rebuilds
 * one charge per refresh-table row, and each charge may cost an item. Refresh marks the first
 * unused charge as used, and watching an ad swaps the list for a number of free charges. The
 * current charge is the first unused one, and the state (free, consume or cantRefresh) is read
 * from it.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    //刷新订单用了哪些道具的数据
    [Serializable]
    public class ObjBusinessmanRefreshData
    {
        public enum BusinessmanRefreshState
        {
            free = 0,
            consume = 1,
            cantRefresh = 2,
        }
        #region 属性
        public ObjBusinessmanRefreshProgress CurrentProgress
        {
            get
            {
                foreach (var l_progress in m_refreshProgress)
                {
                    if (!l_progress.m_used)
                    {
                        return l_progress;
                    }
                }
                return null;
            }
        }
        public bool CanRefresh//当前是否能刷新
        {
            get
            {
                return m_refreshProgress.Exists(x => !x.m_used);
            }
        }

        public BusinessmanRefreshState RefreshState//当前的刷新状态
        {
            get
            {
                var l_progress = CurrentProgress;
                // CurrentProgress returns only unused charges, so this check comes down to a null
                // test.
                if(l_progress != null && !l_progress.m_used)
                {
                    return l_progress.IsFree ? BusinessmanRefreshState.free : BusinessmanRefreshState.consume;
                }
                return BusinessmanRefreshState.cantRefresh;
            }
        }
        #endregion

        public List<ObjBusinessmanRefreshProgress> m_refreshProgress = new List<ObjBusinessmanRefreshProgress>();

        public ObjBusinessmanRefreshData() { }

        //重置
        public void Reset()
        {
            // Charges are spent in the order in which the table enumerates its rows.
            m_refreshProgress.Clear();

            foreach (var l_item in DICT_BUSINESSMAN_REFRESH.Para)
            {
                m_refreshProgress.Add(new ObjBusinessmanRefreshProgress(l_item.Value.NEED_ITEM_ID, l_item.Value.NEED_ITEM_COUNT));
            }
        }

        //使用一次
        public void Refresh()
        {
            // With no unused charge this does nothing; otherwise exactly one charge is spent per
            // call.
            if(RefreshState == BusinessmanRefreshState.cantRefresh)
            {
                return;
            }
            foreach (var l_progress in m_refreshProgress)
            {
                if (!l_progress.m_used)
                {
                    l_progress.m_used = true;
                    break;
                }
            }
        }

        //某个按钮广告刷新者成功
        public void ResetAndAddFreeTimes(int times)
        {
            m_refreshProgress.Clear();
            for (int i = 0; i < times; ++i)
            {
                // Parameterless charges have an id and count of 0, so IsFree is true for each.
                m_refreshProgress.Add(new ObjBusinessmanRefreshProgress());
            }
        }

    }
}
