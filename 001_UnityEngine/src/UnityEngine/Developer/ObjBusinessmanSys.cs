/*
 * Coordinates three linked stores (order grid slots, businessmen and order data) together with the
 * refresh-button charges. Lifecycle hooks forward to the grid, then order data, then businessmen.
 * On regular entry, orders missing from any store are purged and new ones are created. RemoveOrder
 * drops an id from all three stores, and CreateNewOrder hands orders to randomly chosen eligible
 * businessmen until grid slots or per-businessman quotas run out. Completing an order, refreshing
 * one slot and refreshing everything all end in CreateNewOrder.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine.Developer
{

    //商人系统总共有商人,订单,订单格子3个系统
    //这个类负责完成商人系统各个系统之间的联动
    [Serializable]
    public class ObjBusinessmanSys : ISaveData
    {
        //订单区刷新逻辑
        public ObjBusinessmanRefreshData m_refreshData = new ObjBusinessmanRefreshData();

        //订单格子
        public ObjOrderGrid m_grid = new ObjOrderGrid();
        //商人
        public ObjBusinessman m_businessman = new ObjBusinessman();
        //订单
        public ObjBusinessmanOrder m_order = new ObjBusinessmanOrder();

        /// <summary>
        /// Not saved, and reused across level-ups: each OnCharUpgrade call resets and refills it,
        /// so a result returned earlier is overwritten by the next call.
        /// </summary>
        [NonSerialized]
        [System.Xml.Serialization.XmlIgnore]
        private OnCharLevelUp_NewBusinessmanRes m_charUpgradeRes;

        public ObjBusinessmanSys() { }

        public void OnFirstEnterGame()
        {
            m_grid.OnFirstEnterGame();
            m_order.OnFirstEnterGame();
            m_businessman.OnFirstEnterGame();

            // First entry rebuilds the refresh-button charges from the refresh table.
            m_refreshData.Reset();
        }

        public void OnMorrowEnterGame()
        {
            m_grid.OnMorrowEnterGame();
            m_order.OnMorrowEnterGame();
            m_businessman.OnMorrowEnterGame();

            // A new day restores the refresh charges from the table.
            RefreshBtn();
        }

        //进入游戏的处理方式
        public void OnEnterGame(int offlineSeconds)
        {
            m_grid.OnEnterGame(offlineSeconds);
            m_order.OnEnterGame(offlineSeconds);
            m_businessman.OnEnterGame(offlineSeconds);

            // Cleanup runs before creation so that broken ids don't occupy grid slots or
            // businessman quotas.
            RemoveAllUnusefulOrder();
            CreateNewOrder();
        }

        //角色升级,商人系统响应角色升级事件
        public OnCharLevelUp_NewBusinessmanRes OnCharUpgrade()
        {
            m_order.OnCharUpgrade();
            if (m_charUpgradeRes == null)
            {
                m_charUpgradeRes = new OnCharLevelUp_NewBusinessmanRes();
            }
            m_charUpgradeRes.Reset();
            m_charUpgradeRes.gridList = m_grid.RefreshGrid();
            m_charUpgradeRes.businessmanList = m_businessman.OnCharUpgrade();
            // New orders are created only when the level-up opened at least one grid slot or added
            // a businessman.
            if (m_charUpgradeRes.gridList.Count > 0
                || (m_charUpgradeRes.businessmanList != null && m_charUpgradeRes.businessmanList.Count > 0))
            {
                CreateNewOrder();
            }
            return m_charUpgradeRes;
        }

        //设置订单为完成,并返回物品结果
        public BusinessmanMgr_CompleteOrderRes CompleteOrder(int gridId, int orderId)
        {
            // The order store decides success. The result record is filled even on failure, so the
            // caller still sees which grid, order and businessman were involved.
            CompleteOrderRes l_completeOrderRes = m_order.CompleteOrder(orderId);

            BusinessmanMgr_CompleteOrderRes l_res = new BusinessmanMgr_CompleteOrderRes();

            l_res.m_completeOrderRes = l_completeOrderRes.m_completeOrderRes;
            l_res.m_orderId = orderId;
            l_res.m_gridData = m_grid.GetGrid(gridId);
            l_res.m_oldOrderData = l_completeOrderRes.m_orderData;
            // The businessman is found by order id, so this lookup must happen before RemoveOrder
            // drops the link.
            l_res.m_businessman = m_businessman.GetBusinessmanByOrderId(orderId);

            // On failure nothing is granted or removed.
            if (!l_completeOrderRes.m_completeOrderRes)
            {
                return l_res;
            }
            //订单成功,设置需要的资源为完成状态
            if (l_completeOrderRes.m_reward != null)
            {
                Singleton<GameSaver>.Instance.AddItem(l_completeOrderRes.m_reward);
            }
            if (l_res.m_businessman != null)
            {
                //订单成功,设置商人的订单为已完成,显示结果时间
                l_res.m_businessman.CompleteOrder(orderId);
                l_res.m_businessman.m_orderItemIdLottery.CompleteOrder();
            }
            //清空订单,立刻创建一个新订单
            RemoveOrder(orderId);
            // Refilling right after removal lets the freed grid slot take a new order, and the new
            // orders travel back in the result.
            l_res.m_newOrderRes = CreateNewOrder();
            return l_res;
        }

        public CreateNewOrderRes CreateNewOrder(bool diamondRefresh = false)
        {
            // Completed and invalid orders are cleared first, so their slots and quotas count as
            // free.
            m_order.RemoveCompleteOrder();

            m_businessman.RemoveUnusefulOrder();
            m_grid.RemoveUnusefulOrder();
            
            // Returns null rather than an empty result when the grid is full or no businessman has
            // room, so callers must check for null.
            if (!m_grid.CanSetOrder())
            {
                Debugger.Log("[tevi]订单格子满了,无法创建新订单");
                return null;
            }

            var l_maxOrderCount = 0;
            List<ObjBusinessmanData> l_businessmans = new List<ObjBusinessmanData>();
            // Example: with a quota of 2 and useful businessmen holding 0, 1 and 2 orders, the
            // first two enter the pool and the cap becomes 2 + 1 = 3 attempts.
            foreach (var l_businessman in m_businessman.m_businessmanDatas)
            {
                if (l_businessman.IsUseful && l_businessman.m_orderIds.Count < m_order.m_meanTimeBusinessmanOrderCount)
                {
                    l_businessmans.Add(l_businessman);
                    l_maxOrderCount += m_order.m_meanTimeBusinessmanOrderCount - l_businessman.m_orderIds.Count;
                }
            }

            if (l_maxOrderCount == 0 || l_businessmans.Count == 0)
            {
                Debugger.LogError("[tevi]可以创建订单的新商人数量为0");
                return null;
            }

            var l_res = new List<ObjOrderData>();

            // Each pass picks a random businessman, and one that has filled its quota is dropped
            // from the pool. A pass that drops someone or gets a null order still uses up an
            // attempt, so fewer orders than the cap may be made.
            for (int i = 0; i < l_maxOrderCount; ++i)
            {
                if (l_businessmans.Count == 0 || !m_grid.CanSetOrder())
                {
                    break;
                }
                ObjBusinessmanData l_businessmanData = l_businessmans[UnityEngine.Random.Range(0, l_businessmans.Count)];
                if (l_businessmanData == null || l_businessmanData.m_orderIds.Count >= m_order.m_meanTimeBusinessmanOrderCount)
                {
                    l_businessmans.Remove(l_businessmanData);
                    continue;
                }
                var l_newOrderData = m_order.CreateNewOrderData(l_businessmanData,diamondRefresh);
                if(l_newOrderData != null)
                {
                    // The same id is written to the businessman, the grid and the result, keeping
                    // the stores in step.
                    l_businessmanData.AddNewOrder(l_newOrderData.m_orderId);
                    m_grid.SetOrder(l_newOrderData.m_orderId);
                    l_res.Add(l_newOrderData);
                }
                
            }

            // Skill orders are refreshed even when this pass made no ordinary order.
            var l_skillOrders = m_order.RefreshSkillOrder();
            m_order.RefreshCanCompleteOrderCount(0, 0);
            var l_createRes = new CreateNewOrderRes()
            {
                m_newOrderData = l_res,
                m_skillOrders = l_skillOrders,
            };
            return l_createRes;
        }

        /// <summary>
        /// 刷新所有的商人订单,除了有部件的订单
        /// </summary>
        public void RefreshAllOrderWithoutBigOrder(bool diamondRefresh = false)
        {
            List<int> l_removeOrders = new List<int>();
            // Each store drops its orders on its own instead of through RemoveOrder, and
            // CreateNewOrder then refills. diamondRefresh is passed through to order creation.
            foreach (var l_businessman in m_businessman.m_businessmanDatas)
            {
                l_removeOrders.AddRange(l_businessman.RemoveAllOrderWithBigOrder());
            }
            foreach (var l_grid in m_grid.m_gridDatas)
            {
                l_grid.RemoveAllOrderWithBigOrder();
            }
            m_order.RemoveAllOrderWithBigOrder();
            CreateNewOrder(diamondRefresh);
        }

        //刷新所有订单
        public void RefreshAllOrder()
        {
            //移除历史商人订单
            m_businessman.RemoveAllOrder();
            //移除订单格的订单
            foreach (var l_grid in m_grid.m_gridDatas)
            {
                l_grid.RemoveOrder();
            }
            //移除全部订单
            m_order.RemoveAllOrder();
            foreach (var l_businessmanData in m_businessman.m_businessmanDatas)
            {
                //检查订单道具,因为刷新时间可能会变化,刷新时间缩减可以给某个商人多一个订单
                //刷新时间变长则可能会取消某个商人订单
                l_businessmanData.CheckNewOrderItem();
            }
            CreateNewOrder();
        }

        //刷新某个订单格
        public List<ObjOrderGridData> RefreshOneGrid(ObjOrderGridData grid)
        {
            // A null grid returns null. Otherwise the result is a list, possibly empty, of the
            // slots that received new orders.
            if (grid == null)
            {
                return null;
            }
            Debugger.Log("[tevi]刷新订单前,技能订单数量:{0}",new object[] { m_order.m_skillOrderCount });
            // Removing first frees this slot, but CreateNewOrder may place new orders in any free
            // slot, which is why slots are looked up afterwards by order id.
            RemoveOrder(grid.m_orderId);
            Debugger.Log("[tevi]刷新订单中,技能订单数量:{0}", new object[] { m_order.m_skillOrderCount });
            var l_res = CreateNewOrder();
            var l_grids = new List<ObjOrderGridData>();
            if (l_res != null && l_res.m_newOrderData != null && l_res.m_newOrderData.Count > 0)
            {
                foreach (var l_data in l_res.m_newOrderData)
                {
                    ObjOrderGridData l_grid = m_grid.GetGridByOrderId(l_data.m_orderId);
                    l_grids.Add(l_grid);
                }
            }
            Debugger.Log("[tevi]刷新订单后,技能订单数量:{0}", new object[] { m_order.m_skillOrderCount });
            return l_grids;
        }

        public void RemoveOrder(int orderId)
        {
            // Ids of zero or below return at once without touching any store.
            if(orderId <= 0)
            {
                return;
            }
            // All three stores drop the id, so none keeps a dangling reference.
            m_grid.RemoveOrder(orderId);
            m_businessman.RemoveOrderById(orderId);
            m_order.RemoveOrderById(orderId);
        }

        //移除所有无效订单
        public void RemoveAllUnusefulOrder()
        {
            // Gathers the order ids from grid slots, businessmen and order data into one list.
            List<int> l_allOrders = new List<int>();

            foreach (var l_grid in m_grid.m_gridDatas)
            {
                TT2Helper.AddItem(l_allOrders,l_grid.m_orderId);
            }

            foreach (var l_businessman in m_businessman.m_businessmanDatas)
            {
                TT2Helper.AddItem(l_allOrders, l_businessman.m_orderIds);
            }

            foreach (var l_order in m_order.m_orderDatas)
            {
                TT2Helper.AddItem(l_allOrders, l_order.m_orderId);
            }

            //检查那个缺失了并且恢复前向依赖
            foreach (var l_orderId in l_allOrders)
            {
                //有漏项
                if (!m_businessman.ContainsOrder(l_orderId)
                    || !m_grid.ContainsOrder(l_orderId)
                    || !m_order.ContainsOrder(l_orderId))
                {
                    // An id missing from any one of the three stores is removed from all of them.
                    // For example, an order kept in order data and in a grid slot but owned by no
                    // businessman is dropped.
                    RemoveOrder(l_orderId);
                }
            }

            //保证订单按格子id排序
            m_grid.m_gridDatas.Sort((x,y)=>x.m_gridId.CompareTo(y.m_gridId));
        }



        #region 刷新商人
        //点击刷新商人
        public BusinessmanRefreshRes ClickRefreshBusinessman()
        {
            // Checks run in this order: no unlocked businessman gives Fail; no charge left gives
            // WatchAd; a free charge gives Success; a paid charge succeeds only if the bag can
            // pay, and otherwise gives NotEnoughResources.
            BusinessmanRefreshRes res = new BusinessmanRefreshRes();

            ObjBusinessmanRefreshProgress l_progressData = m_refreshData.CurrentProgress;
            if (!m_businessman.m_businessmanDatas.Exists(x => !x.m_isLock))
            {
                res.m_res = BusinessmanRefreshRes.ERefreshRes.Fail;
            }
            else if (l_progressData == null)
            {
                res.m_res = BusinessmanRefreshRes.ERefreshRes.WatchAd;
            }
            else if (l_progressData.IsFree)
            {
                res.m_res = BusinessmanRefreshRes.ERefreshRes.Success;
            }
            else if (!l_progressData.IsFree)
            {
                // ReduceItem deducts the cost only when enough is held. On a shortfall the bag
                // stays unchanged and ReduceItem plays its own sound.
                if (Singleton<GameSaver>.Instance.Recoder.m_bag.ReduceItem(l_progressData.m_needItemId, l_progressData.m_needItemCount))
                {
                    res.m_res = BusinessmanRefreshRes.ERefreshRes.Success;
                }
                else
                {
                    res.m_res = BusinessmanRefreshRes.ERefreshRes.NotEnoughResources;
                }
            }
            else
            {
                res.m_res = BusinessmanRefreshRes.ERefreshRes.Fail;
            }
            // A charge is spent and orders refreshed only on success. A charge whose cost item id
            // is 220003 sets the diamondRefresh flag.
            if (res.m_res == BusinessmanRefreshRes.ERefreshRes.Success)
            {
                m_refreshData.Refresh();
                RefreshAllOrderWithoutBigOrder(l_progressData.m_needItemId == 220003);
            }
            return res;
        }



        //刷新按钮
        public void RefreshBtn()
        {
            m_refreshData.Reset();
        }

        //某个按钮广告刷新者成功
        public void WatchAdAddRefreshTimes()
        {
            // Replaces every remaining charge with this many free ones, the count being read from
            // server constant 15.
            int l_times = DICT_SERVER_CONSTANT.Para[15].VALUE1;
            m_refreshData.ResetAndAddFreeTimes(l_times);
        }
        #endregion

        //商人是否解锁
        public bool BusinessmanIdIsUnlock(int businessmanId)
        {
            // True when an unlocked businessman of the same series has reached at least the level
            // TT2Helper derives from businessmanId.
            foreach (var l_businessman in m_businessman.m_businessmanDatas)
            {
                if(l_businessman.m_isLock == false
                    && l_businessman.m_seriesId == TT2Helper.GetBusinessmanSeriesId(businessmanId)
                    && TT2Helper.GetBusinessmanLevel(businessmanId) <= l_businessman.m_level)
                {
                    return true;
                }
            }
            return false;
        }

        //对订单系统进行技能操作
        public void UseSkill()
        {
            // A snapshot is saved to memory before the order store applies or ends the skill.
            Singleton<GameSaver>.Instance.SaveToMemory();
            m_order.UseSkill();
        }
        public void EndSkill()
        {
            Singleton<GameSaver>.Instance.SaveToMemory();
            m_order.EndSkill();
        }
    }
}
