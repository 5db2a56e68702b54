/*
 * Prices and performs the removal of a map obstacle. OnShowed reads the obstacle from the event
 * args, looks up its removal row, computes how many items removal needs and fills the text. The
 * confirm button then takes that amount from the bag and, only on success, hides the popout and
 * removes the obstacle. The button handler relies on m_args, m_OBSTACLE_DATA and
 * m_clearObsNeedItem, which are all set in OnShowed.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
public class Popout_Obstacle : PopoutBase
{
    public Text m_content;
    public Button m_comfirmBtn;

    [NonSerialized]
    ItemData m_clearObsNeedItem;

    protected override void OnAwaked()
    {
        if(m_comfirmBtn)
            m_comfirmBtn.onClick.AddListener(() => {
                // Still null if the popout was never shown or its lookup failed.
                if(m_clearObsNeedItem == null)
                {
                    TT2Helper.ShowTips("出现错误");
                    return;
                }

                // If the bag lacks the amount, a tip names the item and the popout stays open.
                if(Singleton<GameSaver>.Instance.Recoder.m_bag.ReduceItem(m_clearObsNeedItem))
                {
                    Hide();
                    TT2ControlCenter.Instance.RemoveObstacle(m_args.m_obstacle);
                }
                else
                {
                    TT2Helper.ShowTips(string.Format("{0}不足!", TT2Helper.GetPrefabName(m_OBSTACLE_DATA.REMOVE_ITEM_ID)));
                }
            });
    }
    ShowObstacleInfo_HandlerEventArgs m_args;
    BUILDING_OBSTACLE_DATA m_OBSTACLE_DATA;
    protected override void OnShowed(IEvent evt)
    {
        base.OnShowed(evt);
        m_args = evt as ShowObstacleInfo_HandlerEventArgs;
        
        // Obstacles without a removal row close the popout at once with a tip.
        if(!DICT_BUILDING_OBSTACLE.Para.TryGetValue(m_args.m_obstacle.m_BUILDING_DATA.m_prefabId,out m_OBSTACLE_DATA))
        {
            Hide();
            TT2Helper.ShowTips("Error发生!");
            return;
        }

        // The cost grows linearly with player level: floor((level − 1) × maxPrice × constant +
        // base count), so at level 1 it is just the table count. For example, level 3, maxPrice
        // 100, constant 0.5 and base 10 give floor(2 × 100 × 0.5 + 10) = 110.
        double needItemCount = Math.Floor((Singleton<GameSaver>.Instance.Recoder.m_char.m_level - 1) * Singleton<GameSaver>.Instance.Recoder.m_buildingShop.m_maxPrice * DICT_SERVER_CONSTANT.Para[5006].VALUE2 + m_OBSTACLE_DATA.REMOVE_ITEM_COUNT);
        m_clearObsNeedItem = new ItemData(m_OBSTACLE_DATA.REMOVE_ITEM_ID, needItemCount);

        TT2Helper.SetText(m_content, DICT_SERVER_CONSTANT.Para[5005].VALUE3, 
            DoubleTool.ToStringUnit(needItemCount),
            TT2Helper.GetPrefabName(m_OBSTACLE_DATA.REMOVE_ITEM_ID),
            m_OBSTACLE_DATA.NAME);
    }
}
