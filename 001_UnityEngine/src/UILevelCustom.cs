/*
 * Toolbar for the custom level editor with return and help buttons. Return raises
 * SetLeaveEditState with a mode of 0 and two callbacks, one that turns the map editor off and one
 * that saves the map. It then hides the tile detail list and shows the tile list. Help raises
 * LevelCustomHelpUI.
 */
using UnityEngine;

public class UILevelCustom : UIBase
{
    public UIButton m_return;
    public UIButton m_helpBtn;
    /// <summary>
    /// This panel reacts to no events and is driven only by its buttons.
    /// </summary>
    protected override SysEventData[] GetUIEventMap()
    {
        return new SysEventData[]
        {

        };
    }
    protected override void OnStarted()
    {
        UIEvents();
    }

    protected override void OnDestroyed()
    {
        //设置为复用，不删除
    }

    protected override void OnShowed(IEvent evt)
    {
        
    }

    protected override void OnHided(IEvent evt)
    {
        
    }

    void UIEvents()
    {
        EventDelegate.Set(m_return.onClick, new EventDelegate.Callback(OnClicked_Return));
        UIEventListener.Get(m_helpBtn.gameObject).onClick = (GameObject x) => { OnClicked_HelpTips(); };
    }

    private static void OnClicked_Return()
    {
        // These callbacks run only when whatever handles SetLeaveEditState invokes them. onLeave
        // raises MapEditorOff.
        UIEventListener.VoidDelegate onLeave = delegate (GameObject go) {

            GameSystem.EventMgr.TriggerEvent(new GameEvent(EventId.MapEditorOff));
        };
        UIEventListener.VoidDelegate onSave = delegate (GameObject go)  //关卡保存
        {

            GameSystem.EventMgr.TriggerEvent(new GameEvent(EventId.SaveEditMap));
        };
        // The parameter array is passed in a fixed order: mode 0, then the leave callback, then
        // the save callback.
        GameSystem.EventMgr.TriggerEvent(new GameEvent(EventId.SetLeaveEditState, new object[] { 0, onLeave, onSave }));
        // After the leave request, the detail list is closed and the tile list is reopened.
        GameSystem.EventMgr.TriggerEvent(new GameEvent(EventId.MapEditorTileDetailHide));
        GameSystem.EventMgr.TriggerEvent(new GameEvent(EventId.MapEditorTileListPrefabShow));
    }
    private  void OnClicked_HelpTips()
    {
        GameSystem.EventMgr.TriggerEvent(new GameEvent(EventId.LevelCustomHelpUI));
    }



}
