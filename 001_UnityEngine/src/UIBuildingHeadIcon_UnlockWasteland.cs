/*
 * Places an unlock marker over a locked wasteland plot and shows the item cost of unlocking it. A
 * click that is not part of a drag opens a confirmation dialog, and accepting it unlocks the plot
 * at the marker's position.
 */
using UnityEngine;
public class UIBuildingHeadIcon_UnlockWasteland : UIFollow3DBase
{
    public UIButtonListenEnoughMoney m_money;
    public BuildingData_Wasteland m_wasteland;
    public void SetData(BuildingData_Wasteland waste)
    {
        m_wasteland = waste;
        m_money.SetMoney(m_wasteland.m_unlockNeedItem);
        m_money.AddListener(() =>
        {
            // Ignoring clicks while m_isDrag is set stops a drag across the marker from opening
            // the dialog.
            if (!m_isDrag)
                GameSystem.EventMgr.TriggerEvent(new ShowAskDialog_HandlerEventArgs(new ShowAskDialog_HandlerEventArgs.DialogData()
                {
                    m_content = string.Format("是否花费{0}{1}开垦地块", m_wasteland.m_unlockNeedItem.m_count.ToStringUnit(), TT2Helper.GetPrefabName(m_wasteland.m_unlockNeedItem.m_id)),
                }, true, () => TT2ControlCenter.Instance.UnlockWasteland(m_wasteland.m_pos)));
        });
        Set3DPosition(m_wasteland.m_pos.m_localPosition);
    }
}
