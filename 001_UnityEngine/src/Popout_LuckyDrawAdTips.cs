/*
 * Asks the player to watch an ad for the lucky draw. The popout closes only after a successful ad,
 * and then LuckyDraw_AdFinished is fired.
 */
using UnityEngine;

public class Popout_LuckyDrawAdTips : PopoutBase {

  public DaldanexButton m_watchAdBtn;

  protected override void OnStarted() {
    base.OnStarted();

    EventDelegate.Add(m_watchAdBtn.m_button.onClick, OnClick_WatchAd);
  }

  private void OnClick_WatchAd() {
    UnitySingleton<Advertising>.Instance.ShowAD(AdScene.LuckyDraw, OnAdFinished, "轮盘抽奖冷却");
  }

  private void OnAdFinished(bool result) {
    // If the ad fails, nothing is fired and the popout stays open.
    if (result) {
      GameSystem.EventMgr.TriggerEvent(new GameEvent(EEventType.LuckyDraw_AdFinished));
      Hide(null);
    }
  }

}
