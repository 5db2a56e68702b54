/*
 * One item in a building grid that shows a building's icon and level, and grays and locks it when
 * the building is not unlocked. Clicking it raises SelectBuilding with its id. It listens for
 * DiamondShop_SelectBuilding and shows its highlight only when that event's id matches its own.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.EventSystems;

public class UIBuildingUpItem : UIPrefab
{
    public Button m_button;
    public Text m_levelTx;
    public Image m_buildingIcon;
    public Image m_locking;
    public Image m_selectObj;
    public Material m_grayMaterial;

    public int m_buildingID;

    protected override SysEventData[] GetUIEventMap()
    {
        return new SysEventData[]{
            new SysEventData(EEventType.DiamondShop_SelectBuilding, OnSelectBuilding),
            };
    }

    void Start()
    {
        m_button.onClick.AddListener(() =>
        {
            GameSystem.EventMgr.TriggerEvent(new GameEvent((int)ClientEventType.SelectBuilding, m_buildingID));
        });
    }

    bool OnSelectBuilding(IEvent evt)
    {
        TT2Helper.SetGameObjectActive(m_selectObj.gameObject, (m_buildingID == (int)evt.GetParam1()));
        return false;
    }

    protected override void SetData_Inherit(IList datas, int index)
    {
        base.SetData_Inherit(datas, index);
        TT2Helper.SetGameObjectActive(m_selectObj.gameObject, false);
        // The grid passes the whole data list and this item's index, and that entry is read as a
        // building id. The highlight is cleared first so the item starts unselected.
        m_buildingID = (int)datas[index];
        TT2Helper.LoadSprite(m_buildingIcon, TT2Helper.GetPrefabIcon(m_buildingID));
        TT2Helper.SetText(m_levelTx, TT2Helper.GetBuildingLevel(m_buildingID));
        if (TT2Helper.GetBuildingIdIsUnlock(m_buildingID))
        {
            TT2Helper.SetGameObjectActive(m_locking.gameObject, false);
            m_buildingIcon.material = null;
            m_button.interactable = transform;
        }
        else
        {
            // Locked buildings get the gray material and a non-interactive button, so they cannot
            // be selected.
            TT2Helper.SetGameObjectActive(m_locking.gameObject, true);
            m_buildingIcon.material = m_grayMaterial;
            m_button.interactable = false;
        }
    }
}
