/*
 * Red point on the briefcase button, shown while the bag holds any briefcase. It is set once in
 * Start and updated on item count events.
 */
#region using

using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
#endregion

/////////////////////////////////////////////////////
// 功能:宝箱 按钮
////////////////////////////////////////////////////
public class UIPopout_BriefcaseButton : UIPopoutButton
{
    #region 变量

    public Image m_redPoint;

    #endregion

    #region 函数

    protected override List<SysEventData> GetUIEventMap_()
    {
        // Keeps the base class handlers and adds the item count handler.
        var ls = base.GetUIEventMap_();
        ls.Add(new SysEventData(EEventType.UpdateItemCount, new GameEventHandle(UpdateItemCount)));

        return ls;
    }

    void Start()
    {
        //自动修改宝箱的红点显示
        if (m_redPoint)
        {
            TT2Helper.SetGameObjectActive(m_redPoint.gameObject, Singleton<GameSaver>.Instance.Recoder.m_bag.GetItemCount(EItemType.Briefcase) > 0d);
        }
    }

    private bool UpdateItemCount(IEvent evt = null)
    {
        UpdateItemCount_HandlerEventArgs ags = evt as UpdateItemCount_HandlerEventArgs;

        if (m_redPoint)
        {
            // Only briefcase1 count changes are handled. If the event's count is 0, the total
            // briefcase count still keeps the point on; for example, event count 0 with one other
            // briefcase owned leaves it shown.
            if (ags.m_id.GetItemIdType() == EItemId.briefcase1)
            {
                bool showRP = ags.m_count > 0;
                if (!showRP)
                {
                    if (Singleton<GameSaver>.Instance.Recoder.m_bag.GetItemCount(EItemType.Briefcase) > 0d)
                        showRP = true;
                }

                TT2Helper.SetGameObjectActive(m_redPoint.gameObject, showRP);
            }
        }

        return false;
    }
    #endregion
}
