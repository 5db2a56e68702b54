/*
 * One slot in the merchant order grid. SetData_Inherit takes an ObjOrderGridData, and
 * UpdateOrderData looks up its order in the save's businessman system. It switches between the
 * empty-slot and has-order objects and fills in the merchant icon, gold reward, needed goods,
 * big-order timer and skill frame. Update counts down a big order's refresh time; at zero it marks
 * the order refreshed and asks the businessman controller to recreate this item. Item-count events
 * only re-check the finish markers. Reshow and CompleteOrder chain the DOTween finish animations,
 * a flex animation and its reverse with timers.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
public class UIOrderGridItem : UIPrefab {

    [System.NonSerialized]
    public ObjOrderGridData m_gridData;
    [System.NonSerialized]
    public ObjOrderData m_orderData;
    [System.NonSerialized]
    public ObjBusinessmanData m_businessman;
    public List<GameObject> m_notOrderObjs = new List<GameObject>();
    public List<GameObject> m_hasOrderObjs = new List<GameObject>();
    public List<GameObject> m_skillObj = new List<GameObject>();
    public GameObject m_bigOrderObj;
    public Button m_openPf;
    public Image m_businessIcon;
    public Image m_bg;
    public TT2Grid m_goodsGrid;
    public List<GameObject> m_finishObjs = new List<GameObject>();
    public List<DOTweenAnimation> m_finishAnimaitons = new List<DOTweenAnimation>();
    public Animation m_flexAnim;
    public GameObject m_bigOrderLeftTimeObj;
    public Text m_bigOrderLeftTimeTx;
    public Slider m_bigOrderLeftTimeSlider;

    public UIItem m_reward;
    protected override void Awake_Inherit()
    {
        if (m_openPf)
        {
            // A click does nothing when the slot has no order or the order is complete; otherwise
            // it raises ClickOrder with the order, the grid data and this item's world position.
            m_openPf.onClick.AddListener(() =>
            {
                if (m_orderData == null)
                {
                    Debugger.Log("[wei]订单为空,无法打开面板");
                    return;
                }
                if (!m_orderData.m_isComplete)
                {
                    GameSystem.EventMgr.TriggerEvent(new ClickOrder_HandlerEventArgs(m_orderData, m_gridData, transform.position));
                }
                else
                {
                    Debugger.Log("[wei]订单已完成,无法打开面板");
                    return;
                }
            });
        }
    }

    void Update()
    {
        // The countdown runs only for big orders that have not been refreshed yet.
        if (m_orderData != null && m_orderData.m_orderState == EOrderState.BigOrder && !m_orderData.m_alreadyRefresh)
        {
            int nowSecond = TimeHelper.GetTimeStamp();
            int leftSecond = m_orderData.m_bigOrderRefreshTimeStamp - nowSecond;
            TT2Helper.SetText(m_bigOrderLeftTimeTx, TimeHelper.TimeToString(leftSecond));
            // The slider shows the remaining fraction of a constant from DICT_SERVER_CONSTANT. If
            // that VALUE1 were 3600 and 900 seconds were left, the value would be 900 / 3600 =
            // 0.25.
            TT2Helper.SetValue(m_bigOrderLeftTimeSlider, leftSecond / (float)DICT_SERVER_CONSTANT.Para[15004].VALUE1);
            if (leftSecond <= 0)
            {
                // The flag is set before RecreateItem, so the refresh fires only once even though
                // Update keeps running.
                m_orderData.m_alreadyRefresh = true;
                TT2ControlCenter.Instance.m_businessman.RecreateItem(this);
            }
        }
    }

    protected override SysEventData[] GetUIEventMap()
    {
        return new SysEventData[] {
            new SysEventData(EEventType.UpdateItemCount, UpdateItemCount),
        };
    }

    bool UpdateItemCount(IEvent evt)
    {
        UpdateItemCount_HandlerEventArgs args = evt as UpdateItemCount_HandlerEventArgs;
        // The refresh happens only for an incomplete order that contains the changed item id. The
        // handler returns true in every case.
        if (m_orderData != null && !m_orderData.m_isComplete && m_orderData.ContainItemId(args.m_id))
        {
            UpdateShowState();
        }
        return true;
    }

    protected override void SetData_Inherit(IList datas, int index)
    {
        m_gridData = datas[index] as ObjOrderGridData;
        UpdateOrderData();
    }

    public void UpdateOrderData()
    {
        // A grid id of 0 marks an empty slot; m_orderData is cleared.
        if (m_gridData == null || m_gridData.m_gridId == 0)
        {
            m_orderData = null;
            m_notOrderObjs.ForEach(x =>
            {
                TT2Helper.SetGameObjectActive(x, true);
            });
            m_hasOrderObjs.ForEach(x =>
            {
                TT2Helper.SetGameObjectActive(x, false);
            });
            return;
        }
        // If no order matches the id, the empty-slot look is shown and m_orderData stays null from
        // the lookup.
        m_orderData = Singleton<GameSaver>.Instance.Recoder.m_businessmanSys.m_order.GetOrder(m_gridData.m_orderId);
        if (m_orderData == null)
        {
            m_notOrderObjs.ForEach(x =>
            {
                TT2Helper.SetGameObjectActive(x, true);
            });
            m_hasOrderObjs.ForEach(x =>
            {
                TT2Helper.SetGameObjectActive(x, false);
            });
        }
        else
        {
            m_notOrderObjs.ForEach(x =>
            {
                TT2Helper.SetGameObjectActive(x, false);
            });
            m_hasOrderObjs.ForEach(x =>
            {
                TT2Helper.SetGameObjectActive(x, true);
            });
            m_businessman = Singleton<GameSaver>.Instance.Recoder.m_businessmanSys.m_businessman.GetBusinessmanBySeriesId(m_orderData.m_businessmanSeriesId);
            // The merchant icon is loaded only for a merchant that was found and has a non-zero
            // id.
            if (m_businessman != null && m_businessman.m_businessmanId != 0)
            {
                TT2Helper.LoadSprite(m_businessIcon, m_businessman.m_DATA.ICON, m_businessman.m_DATA.ATLAS);
            }
            if (m_reward)
            {
                m_reward.SetData(new ItemData(EItemId.gold, m_orderData.GetEarnAmount()));

            }
            if (m_goodsGrid)
            {
                m_goodsGrid.CreateChildren(m_orderData.m_needItems);
            }
            if (m_orderData.m_orderState == EOrderState.BigOrder)
            {
                TT2Helper.SetGameObjectActive(m_bigOrderLeftTimeObj, true);
            }
            else
            {
                TT2Helper.SetGameObjectActive(m_bigOrderLeftTimeObj, false);
            }
            TT2Helper.SetGameObjectActive(m_bigOrderObj, m_orderData != null && m_orderData.m_orderState == EOrderState.BigOrder);
            // The slider starts at 0 until the next Update sets it for a big order.
            TT2Helper.SetValue(m_bigOrderLeftTimeSlider, 0f);
            m_skillObj.ForEach(x =>
            {
                TT2Helper.SetGameObjectActive(x, m_orderData != null && m_orderData.m_isSkill);
            });
            // Skill orders get the Common_Frame_23_2 background; all other orders get
            // Common_Frame_23.
            if (m_orderData != null && m_orderData.m_isSkill)
            {
                TT2Helper.LoadSprite(m_bg, EIconType.Common_Frame_23_2, EAtlasType.UICommon);
            }
            else
            {
                TT2Helper.LoadSprite(m_bg, EIconType.Common_Frame_23, EAtlasType.UICommon);
            }
            UpdateShowState();
        }
    }

    public void UpdateShowState()
    {
        if (m_orderData != null)
        {
            m_finishObjs.ForEach(x =>
            {
                // Finish markers are shown only for an order that can be completed but is not
                // completed yet.
                TT2Helper.SetGameObjectActive(x, !m_orderData.m_isComplete && m_orderData.m_canComplete);
            });
        }
    }

    public void CompleteOrder(System.Action reshow = null)
    {
        // The data refresh runs inside Reshow's finish callback, so the new order appears only
        // after the finish animations and the flex animation have played.
        Reshow(true, () =>
        {
            UpdateOrderData();
            UnitySingleton<AudioClipManager>.Instance.PlayAudio(AudioClipScene.CompleteOrderRefreshAnim);
            if (reshow != null)
            {
                reshow();
                // Clearing the captured delegate makes sure it runs at most once.
                reshow = null;
            }
        });
    }

    /// <summary>
    /// 刷新
    /// </summary>
    public void Reshow(bool isFinish = false,System.Action reShowFinish = null)
    {
        // waitTime becomes the longest finish animation. For example, durations 0.3 and 0.5 give a
        // wait of 0.5 before the flex animation starts; with isFinish false the wait is 0.
        float waitTime = 0;
        if (isFinish)
        {
            foreach (var item in m_finishAnimaitons)
            {
                item.DOPlayForward();
                waitTime = waitTime < item.duration ? item.duration : waitTime;
            }
        }
        new CommonTimer(waitTime, null, false, delegate
        {
            TT2Helper.PlayAnim(m_flexAnim, null);
            // The second timer waits for the full length of the flex clip before playing the flex
            // and finish animations backwards and calling reShowFinish.
            new CommonTimer(m_flexAnim[m_flexAnim.clip.name].length, null, false, () =>
            {
                TT2Helper.PlayBackAnim(m_flexAnim);
                foreach (var item in m_finishAnimaitons)
                {
                    item.DOPlayBackwards();
                }
                if (reShowFinish != null)
                {
                    reShowFinish();
                    reShowFinish = null;
                }
            }, null);
        }, null);
        
    }
}
