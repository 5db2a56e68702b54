/*
 * Floating unlock button anchored to a 3D map cell. Init places it at the current area's sign
 * position, and it shows a people-count progress label that is hidden when the area needs no
 * people. Clicking it raises the UnlockMapArea popout.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIMapAreaUnlockBtn : UIFollow3DBase
{
    public CanvasGroup m_cg;
    public Text m_unlockPeopleCount;

    #region UI Handles

    protected override SysEventData[] GetUIEventMap()
    {
        return new SysEventData[]
        {
            new SysEventData(EEventType.UpdatePeopleCount, UpdatePeopleCount),
            new SysEventData(EEventType.OpenNewFunc, OnOpenNewFunc),
        };
    }

    private bool OnOpenNewFunc(IEvent evt)
    {
        UpdatePeopleCount();
        return false;
    }

    /// <summary>
    /// Updates the people count.
    /// </summary>
    public bool UpdatePeopleCount(IEvent evt = null)
    {
        if (Singleton<GameSaver>.Instance.Recoder.m_map.m_area.m_CURRENT_DATA.UNLOCK_PEOPLE_COUNT > 0)
        {
            // Shows current people against the area's requirement, such as "12/20". It is
            // refreshed on UpdatePeopleCount and OpenNewFunc events and each time the object is
            // enabled.
            TT2Helper.SetText(m_unlockPeopleCount, "{0}/{1}",
                TT2ControlCenter.Instance.m_peopleMgr.m_peopleCount,
                Singleton<GameSaver>.Instance.Recoder.m_map.m_area.m_CURRENT_DATA.UNLOCK_PEOPLE_COUNT);
            TT2Helper.Show(m_cg);
        }
        else
        {
            TT2Helper.Hide(m_cg);
        }
        return true;
    }

    protected override void OnPointerClick_Inherit(PointerEventData eventData)
    {
        GameSystem.EventMgr.TriggerEvent(new ShowPopout_HandlerEventArgs(EPopoutType.UnlockMapArea));
    }

    #endregion
    public void Init()
    {
        CellPosition unlockPos = new CellPosition(Singleton<GameSaver>.Instance.Recoder.m_map.m_area.m_CURRENT_DATA.SIGN_POSITION[0],
                Singleton<GameSaver>.Instance.Recoder.m_map.m_area.m_CURRENT_DATA.SIGN_POSITION[1]);
        // SIGN_POSITION[0] and [1] give the cell whose local position the button follows.
        Set3DPosition(unlockPos.m_localPosition);
        UpdatePeopleCount();
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        UpdatePeopleCount();
    }
}
