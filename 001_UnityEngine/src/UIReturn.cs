/*
 * Confirmation popup for leaving a battle. It opens and closes on the show and hide return events
 * and starts hidden. On confirm it picks the exit route from the state the game was in before the
 * battle.
 */
using UnityEngine;
public class UIReturn : UIBase
{
    public DaldanexPopFrameSimple m_popFrame;
    public DaldanexButton m_closeBtn;
    public DaldanexButton m_confirmBtn;

    protected override SysEventData[] GetUIEventMap()
    {
        SysEventData[] eventMap = new SysEventData[]
        {
            new SysEventData(GameEventID.UIEvent_ShowReturn, Show),
            new SysEventData(GameEventID.UIEvent_HideReturn, Hide),
        };
        return eventMap;
    }

    protected override void OnStarted()
    {
        UIEvents();
        // Hidden at start, so it only appears when the show event arrives.
        Hide(null);

    }

    protected override void OnDestroyed()
    {
    }

    protected override void OnShowed(IEvent evt)
    {
    }

    protected override void OnHided(IEvent evt)
    {
    }

    private void UIEvents()
    {
        UIEventListener.Get(m_confirmBtn.gameObject).onClick = (go) => { OnClick_ConfirmExit(); };
        // The close button only hides the popup and leaves the battle running.
        UIEventListener.Get(m_closeBtn.gameObject).onClick = (go) => { Hide(); };
    }

    /// <summary>
    /// A previous LevelMap state returns to the level map; any state other than the two checked
    /// here goes to the main home.
    /// </summary>
    public void OnClick_ConfirmExit(GameObject go = null)
    {
        if (GameRoot.PreState == EGameStateType.LevelCustomRank)
        {
            // The rank-list path quits the challenge instead of switching state directly.
            GameSystem.EventMgr.TriggerEvent(new GameEvent(SysEvent.QuitCustomMap));
        }
        else if (GameRoot.PreState == EGameStateType.LevelMap)
        {
            GameRoot.SwitchToState(EGameStateType.LevelMap);
        }
        else
        {
            GameRoot.SwitchToState(EGameStateType.MainHome);
        }
    }
}
