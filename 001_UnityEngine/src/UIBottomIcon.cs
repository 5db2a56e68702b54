/*
 * Bottom bar UI that refreshes the research red point when shown and whenever an
 * UpdateResearchRedPoint event arrives, and counts new shop cards on UpdateCSGameShopItem. The
 * event map pairs each event type with its handler, and OnShowed calls both handlers with no
 * event.
 */
using csproto;
using UnityEngine;
using UnityEngine.UI;

public class UIBottomIcon : UIAnimation, IInitSelf
{
    public Button m_buildingShopBtn;

    /// <summary>
    /// 研究按钮提示红点
    /// </summary>
    public GameObject m_researchRedPoint;
    /// <summary>
    /// 研究按钮红点未研究的个数
    /// </summary>
    public Text m_researchRedPointCountTx;

#region 界面表现
    protected override SysEventData[] GetUIEventMap()
    {
        return new SysEventData[]{
            new SysEventData(EEventType.UpdateCSGameShopItem, UpdateCSGameShopItem),
            new SysEventData(EEventType.UpdateResearchRedPoint, UpdateResearchRedPoint),
        };
    }

    public void InitSelf()
    {
    }

    protected override void OnShowed(IEvent evt)
    {
        base.OnShowed(evt);
        UpdateCSGameShopItem();
        UpdateResearchRedPoint();
    }
    /// <summary>
    /// Counts the saved building-shop cards flagged new, then returns true.
    /// </summary>
    private bool UpdateCSGameShopItem(IEvent evt = null)
    {
        int newCount = 0;
        foreach (ObjBuildingCard card in Singleton<GameSaver>.Instance.Recoder.m_buildingShop.m_objBuildingCards)
        {
            if (card.m_isNew)
            {
                newCount++;
            }
        }
        return true;
    }

    private bool UpdateResearchRedPoint(IEvent evt = null)
    {
        int count =  Singleton<GameSaver>.Instance.Recoder.m_researchSys.GetRedPointCount();
        // The red point shows only for a positive count, while the text is set to the count either
        // way, 0 included.
        TT2Helper.SetGameObjectActive(m_researchRedPoint, count > 0);
        TT2Helper.SetText(m_researchRedPointCountTx, count);
        return true;
    }
    #endregion
}
