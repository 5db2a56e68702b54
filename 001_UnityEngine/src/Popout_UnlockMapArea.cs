/*
 * Unlocks the next map area. OnShowed shows the next area's name and description when one exists.
 * The confirm button calls UnlockMapArea and, only on Success, refreshes the people count, records
 * the operation, notifies the tutorial conditions, hides the popout and announces the current area
 * id. Any other result leaves the popout open with no message.
 */
using UnityEngine;
using UnityEngine.UI;
public class Popout_UnlockMapArea : PopoutBase
{
    public Text m_title;
    public Text m_unlockDialog;
    public Button m_comfirmBtn;

    protected override void OnAwaked()
    {
        m_comfirmBtn.onClick.AddListener(() =>
        {
            UnlockMapAreaRes result = TT2ControlCenter.Instance.UnlockMapArea();
            switch (result.m_resState)
            {
                case UnlockMapAreaRes.EUnlockAreaState.Success:
                    {
                        GameSystem.EventMgr.TriggerEvent(new GameEvent(EEventType.UpdatePeopleCount));
                        TT2ControlCenter.Instance.PlayerOperation(EPlayerOperationType.UnlockMapArea, 0, 1f);

                        UnitySingleton<TeacherConditionMrg>.Instance.OnUnlockMap();

                        this.Hide();
                        // This call and the next one read the current area id after UnlockMapArea
                        // has run.
                        GameSystem.EventMgr.TriggerEvent(new UnlockArea_HandleEventArgs(Singleton<GameSaver>.Instance.Recoder.m_map.m_area.m_currentId));

                        UnitySingleton<GameDataManager>.Instance.OnUnlockArea(Singleton<GameSaver>.Instance.Recoder.m_map.m_area.m_currentId);
                    }
                    break;

                default:
                    break;
            }
        });
    }

    protected override void OnShowed(IEvent evt)
    {
        base.OnShowed(evt);
        // With no next area, both texts keep whatever they showed before.
        if (Singleton<GameSaver>.Instance.Recoder.m_map.m_area.m_NEXT_DATA != null)
        {
            TT2Helper.SetText(m_title, Singleton<GameSaver>.Instance.Recoder.m_map.m_area.m_NEXT_DATA.NAME);
            TT2Helper.SetText(m_unlockDialog, Singleton<GameSaver>.Instance.Recoder.m_map.m_area.m_NEXT_DATA.DESCRIPTION);
        }
    }
}
