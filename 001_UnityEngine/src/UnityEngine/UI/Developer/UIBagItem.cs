/*
 * Fills one bag row from the ItemData at the given index. The row shows the sell price computed by
 * TT2Helper, the item view, and the card count kept by the bag's card manager for that item id.
 */
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine.UI.Developer
{
    /// <summary>
    /// 背包物品的UI
    /// </summary>
    public class UIBagItem : UIPrefab
    {
        //回收价值
        public Text m_sellInfo;
        //道具信息
        public UIItem m_itemInfo;
        //左上角的卡牌数量
        public Text m_itemCardCount;

        protected override void SetData_Inherit(IList datas, int index)
        {
            var l_data = datas[index] as ItemData;
            TT2Helper.SetText(m_sellInfo, TT2Helper.ItemCardBusinessmanSellPrice(l_data.m_id).ToString());
            m_itemInfo.SetData(l_data);
            TT2Helper.SetText(m_itemCardCount, Singleton<GameSaver>.Instance.Recoder.m_bag.m_itemCardMgr.GetCurCardCount(l_data.m_id));
        }
    }
}
