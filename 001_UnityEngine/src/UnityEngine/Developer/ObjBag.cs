/*
 * Keeps the player's item list and a card manager. It answers whether enough of an item is held,
 * adds or removes counts, and sums counts by item type. The lifecycle hooks for first entry,
 * next-day entry and regular entry with offline seconds forward to the card manager and to each
 * item. Counts stay whole numbers because every add and every reduce is floored. Reducing also
 * pushes the new count to the order system and raises an item-count event, while adding does
 * neither here.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine.Developer
{

    /// <summary>
    /// 背包系统,记录了玩家有的道具
    /// 并且可以给玩家添加/减少道具
    /// </summary>
    [Serializable]
    public class ObjBag : ISaveData
    {
        public List<ItemData> m_items = new List<ItemData>();

        //商人卡片系统,负责卡牌的获取,老化,时效性,升级
        public ObjItemCardMgr m_itemCardMgr = new ObjItemCardMgr();

        public ObjBag() { }

        public void OnFirstEnterGame()
        {
            m_itemCardMgr.OnFirstEnterGame();
            // Grants the starting stock of one fixed item, with the amount read from the server
            // constant table.
            AddItem(220001,DICT_SERVER_CONSTANT.Para[1001].VALUE1);
        }

        public void OnMorrowEnterGame()
        {
            m_itemCardMgr.OnMorrowEnterGame();
            foreach (var l_item in m_items)
            {
                l_item.OnMorrowEnterGame();
            }
        }

        public void OnEnterGame(int offlineSeconds)
        {
            m_itemCardMgr.OnEnterGame(offlineSeconds);
            foreach (var l_item in m_items)
            {
                l_item.OnEnterGame(offlineSeconds);
            }
        }

        #region 找道具
        /// <summary>
        /// 检查仓库中是否有这些物品
        /// </summary>
        /// <param name="items">物品的集合</param>
        /// <returns>true:仓库中有全部的物品,false:仓库中有部分或全部没有这些物品</returns>
        public bool Contains(List<ItemData> items)
        {
            // A null or empty list counts as not contained, rather than as trivially true.
            if(items == null || items.Count == 0)
            {
                return false;
            }
            bool result = true;
            foreach (var l_item in items)
            {
                // Stops at the first missing or short item. For example, needing 5 of A and 2 of B
                // while holding 5 A and 1 B returns false after checking B.
                result &= Contains(l_item);
                if (!result)
                {
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// 查找背包中有多少某类道具
        /// 并与data的VALUE进行比对
        /// </summary>
        /// <param name="data">需求数据</param>
        /// <returns>false:背包中没有此道具或数量不足,true:有足够数量的道具</returns>
        public bool Contains(ItemData data)
        {
            if (data != null)
            {
                return Contains(data.m_id, data.m_count);
            }
            return false;
        }

        public bool Contains(ObjOrderNeedItem data)
        {
            if(data != null)
            {
                return Contains(data.m_itemId, data.m_needItemCount);
            }
            return false;
        }

        /// <summary>
        /// Only the first entry with a matching id is checked. An id absent from the bag yields
        /// false even when count is zero.
        /// </summary>
        public bool Contains(int itemId,double count)
        {
            foreach (var l_item in m_items)
            {
                if(l_item.m_id == itemId)
                {
                    return l_item.m_count >= count;
                }
            }
            return false;
        }
        public bool Contains(EItemId itemId, double count)
        {
            return Contains((int)itemId, count);
        }
        #endregion

        #region 添加/减少道具
        //添加资源
        public double AddItem(int id, double count)
        {
            // Ids not in the item table add nothing and return 0.
            if(!DICT_ITEMS.Para.ContainsKey(id))
            {
                return 0;
            }
            ItemData data =  m_items.Find(x => x.m_id == id);
            if(data == null)
            {
                data = new ItemData(id, 0);
                m_items.Add(data);
            }
            // Flooring keeps the count whole: holding 3 and adding 2.7 stores 5, which is also the
            // return value.
            data.m_count = Math.Floor(data.m_count + count);
            return data.m_count;
        }
        //减少资源
        public bool ReduceItem(ItemData item)
        {
            if (item != null)
            {
                return ReduceItem(item.m_id, item.m_count);
            }
            return false;
        }
        //减少资源
        public bool ReduceItem(int id,double count)
        {
            ItemData data = m_items.Find(x => x.m_id == id);
            //————————————食材不足通用提示start————————————
            if (data == null || data.m_count < count)
            {
                // A missing entry or a shortfall plays the not-enough sound and leaves the count
                // unchanged.
                UnitySingleton<AudioClipManager>.Instance.PlayAudio(AudioClipScene.Resources_NoEnough);
                // Returning false with the bag untouched lets callers such as
                // ClickRefreshBusinessman report NotEnoughResources.
                return false;

            }
            //————————————食材不足通用提示end————————————
            //防止111变成110.999999999的情况
            data.m_count = Math.Floor(data.m_count - count);
            
            //食材变化后修改食材订单处所需的食材数量
            Singleton<GameSaver>.Instance.Recoder.m_businessmanSys.m_order.RefreshCanCompleteOrderCount(id, data.m_count);
            // Fires after the order system has been updated, carrying the item id and its new
            // floored count.
            GameSystem.EventMgr.TriggerEvent(new UpdateItemCount_HandlerEventArgs(id, data.m_count));

            return true;
        }
        #endregion

        #region 获得某个通过id获取物品的数量
        //方法加载（重载）
        public double GetItemCount(EItemId id)
        {
            return GetItemCount((int)id);
        }

        //获取物品数量
        public double GetItemCount(int id)
        {
            // An item that is not held reads as 0 rather than failing.
            ItemData itemData = m_items.Find(x => x.m_id == id);
            if (itemData == null)
            {
                return 0;
            }
            return itemData.m_count;
        }

        public double GetItemCount(EItemType type)
        {
            double res = 0;
            // Sums every entry whose type matches, and returns 0 when none do.
            m_items.FindAll(x => x.m_type == type).ForEach(x => { res += x.m_count; });
            return res;
        }
        #endregion
    }
}
