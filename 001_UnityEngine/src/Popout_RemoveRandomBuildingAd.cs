/*
 * Shows a popup whose two texts come from server constant entries, and offers an ad; only when the
 * ad reports success does it close and raise RandomBuilding_AddRemoveCount, so whoever listens for
 * that event grants the reward.
 */
using UnityEngine.UI;
using UnityEngine;

public class Popout_RemoveRandomBuildingAd : PopoutBase
{
    public Button m_watchAdBtn;
    public Text m_tips;
    public Text m_count;

    protected override void OnStarted()
    {
        base.OnStarted();
        m_watchAdBtn.onClick.AddListener(WatchAd);
    }

    protected override void OnShowed(IEvent evt)
    {
        base.OnShowed(evt);
        TT2Helper.SetText(m_tips,
            DICT_SERVER_CONSTANT.Para[15010].VALUE3,
            DICT_SERVER_CONSTANT.Para[15009].VALUE1);
        TT2Helper.SetText(m_count, DICT_SERVER_CONSTANT.Para[15009].VALUE1);
    }

    void WatchAd()
    {
        UnitySingleton<Advertising>.Instance.ShowAD(AdScene.RandomBuilding, OnAdFinished,"增加弃牌次数");
    }

    void OnAdFinished(bool result)
    {
        // A false result leaves the popup open and raises no event.
        if (result)
        {
            Hide(null);
            GameSystem.EventMgr.TriggerEvent(new GameEvent((int)EEventType.RandomBuilding_AddRemoveCount));
        }
    }
}
