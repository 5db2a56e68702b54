/*
 * Shows the lucky-draw reward passed in with the show event. When hidden, it fires an item-fly
 * event for that item and count, starting at the reward icon's position.
 */
using UnityEngine;

public class Popout_LuckyDrawReward : PopoutBase {

  public UIRewardItem m_rewardItem;

  private LUCKY_DRAW_DATA m_lucky_draw_data;

  protected override void OnShowed(IEvent evt) {
    base.OnShowed(evt);

    // This is a direct cast, so an event of any other type throws here.
    var arg = (ShowLuckyDrawRewardInterface_HandlerEventArgs)evt;
    m_lucky_draw_data = arg.m_rewardData;
    m_rewardItem.SetRewardItem(m_lucky_draw_data);
  }

  protected override void OnHided(IEvent evt) {
    base.OnHided(evt);

    // This relies on OnShowed having stored the reward data first.
    ItemData itemData = new ItemData(m_lucky_draw_data.ITEM, m_lucky_draw_data.COUNT);
    GameSystem.EventMgr.TriggerEvent(new UIItemFly_HandlerEventArgs(m_rewardItem.m_rewardIcon.transform.position, null, itemData, EAddItemType.ui));
  }

}
