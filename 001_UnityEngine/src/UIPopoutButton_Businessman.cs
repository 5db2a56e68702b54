/*
 * Shows a red point on the button that opens the businessman popout. It recomputes the point on
 * awake, before each click, and on the CreateNewBusinessman and UpdateItemCount events. It also
 * recomputes on UpdateRedPoint_NewBusinessman, which Popout_BusinessmanUpgrade fires on hide. The
 * rule matches the popout's page dots: show it if any entry is new, otherwise if any usable
 * entry's upgrade item is in the bag in the required amount.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIPopoutButton_Businessman : UIPopoutButton
{
    public GameObject m_redPointObj;
    public Text m_redPointCount;

    protected override void OnAwaked()
    {
        base.OnAwaked();
        UpdateRedPoint();
    }

    protected override List<SysEventData> GetUIEventMap_()
    {
        List<SysEventData> eventMap = base.GetUIEventMap_();
        eventMap.Add(new SysEventData(EEventType.CreateNewBusinessman, CreateNewBusinessman));
        eventMap.Add(new SysEventData(EEventType.UpdateRedPoint_NewBusinessman, UpdateRedPoint));
        eventMap.Add(new SysEventData(EEventType.UpdateItemCount, UpdateRedPoint));
        return eventMap;
    }

    private bool CreateNewBusinessman(IEvent evt)
    {
        UpdateRedPoint();
        return true;
    }

    protected override void BtnOnClickListener()
    {
        // Recomputed before the base click handling runs.
        UpdateRedPoint();
        base.BtnOnClickListener();
    }

    private bool UpdateRedPoint(IEvent evt = null)
    {
        bool redPointShow = false;

        int newCount = Singleton<GameSaver>.Instance.Recoder.m_businessmanSys.m_businessman.GetNewBusinessmanCount();
        // With new entries present, the item scan below is skipped and the point shows with the
        // count.
        if (newCount > 0)
            redPointShow = true;
        //如果有可升级并且背包中未激活的组织经理的材料数量满足条件
        else
        {
            foreach (ObjBusinessmanData data in Singleton<GameSaver>.Instance.Recoder.m_businessmanSys.m_businessman.m_businessmanDatas)
            {
                if (data.IsUseful)
                {
                    int itemId = data.m_DATA.NEED_ITEM_ID;
                    int itemCount = data.m_DATA.NEED_ITEM_COUNT;
                    if (itemCount > 0)
                    {
                        // For example, needing 5 with 5 in the bag shows the point; a required
                        // count of 0 never does.
                        if (Singleton<GameSaver>.Instance.Recoder.m_bag.GetItemCount(itemId) >= itemCount)
                        {
                            redPointShow = true;
                        }
                    }
                }
            }
        }
        TT2Helper.SetGameObjectActive(m_redPointObj, redPointShow);
        // The count text changes only when there are new entries; when the point shows because of
        // materials, it keeps its last text.
        if (newCount > 0)
        {
            TT2Helper.SetText(m_redPointCount, newCount);
        } 
        return false;
    }
}
