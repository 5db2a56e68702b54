/*
 * Shows a red point on the combination button while any saved combination is unlocked but
 * unclaimed. It recomputes on awake and on the UpdateCombinationRedPoint and
 * UpdateRedPoint_NewCombinationReward events. A click runs the base handling, calls HideAllNew on
 * the combination save, then raises UpdateCombinationRedPoint, which this button itself listens
 * to.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIPopoutButton_Combination : UIPopoutButton
{
    public GameObject m_combinationRedPoint;

    protected override void OnAwaked()
    {
        base.OnAwaked();
        UpdateCombinationRedPoint();
    }

    protected override List<SysEventData> GetUIEventMap_()
    {
        List<SysEventData> list = base.GetUIEventMap_();
        list.Add(new SysEventData(EEventType.UpdateCombinationRedPoint, UpdateCombinationRedPoint));
        list.Add(new SysEventData(EEventType.UpdateRedPoint_NewCombinationReward, UpdateCombinationRedPoint));
        return list;
    }

    protected override void BtnOnClickListener()
    {
        base.BtnOnClickListener();
        Singleton<GameSaver>.Instance.Recoder.m_combination.HideAllNew();
        GameSystem.EventMgr.TriggerEvent(new GameEvent(EEventType.UpdateCombinationRedPoint));
    }

    private bool UpdateCombinationRedPoint(IEvent evt = null)
    {
        bool redPointShow = false;
        // Stops at the first unlocked, unclaimed entry, since one is enough to show the point.
        foreach (var item in Singleton<GameSaver>.Instance.Recoder.m_combination.m_datas)
        {
            if (!item.m_lock && !item.m_getReward)
            {
                redPointShow = true;
                break;
            }
        }
        TT2Helper.SetGameObjectActive(m_combinationRedPoint, redPointShow);
        return false;
    }
}
