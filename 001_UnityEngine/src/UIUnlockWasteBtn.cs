/*
 * Places the wasteland unlock button for the selected building and forwards its click to
 * TT2ControlCenter.UnlockWasteland with the position of whichever building is held when clicked.
 */
using UnityEngine;

public class UIUnlockWasteBtn : MonoBehaviour {
    public UIButtonListenEnoughMoney m_unlockbtn;
    BuildingData_Base m_buildingData;

    Vector3 m_startlocalPos;
    void Awake() {
        m_startlocalPos = transform.localPosition;
        m_unlockbtn.AddListener(() => {
            TT2ControlCenter.Instance.UnlockWasteland(m_buildingData.m_pos);
        });
    }

    /// <summary>
    /// Only a wasteland whose m_obsIsLock is set gets the button at its start position with its
    /// unlock cost; for any other building the button is moved to a fixed far position rather than
    /// deactivated.
    /// </summary>
    public void SelectBuilding(BuildingData_Base building) {
        m_buildingData = building;
        if (building.m_BUILDING_DATA.m_type != EBuildingType.Wasteland) {
            transform.localPosition = new Vector3(0, -100000, 0);
        }
        else {
            var wasterData = building as BuildingData_Wasteland;
            if (!wasterData.m_obsIsLock) {
                transform.localPosition = new Vector3(0, -100000, 0);
            }
            else {
                transform.localPosition = m_startlocalPos;

                if (building.m_BUILDING_DATA.m_type == EBuildingType.Wasteland) {
                    if (wasterData.m_obsIsLock) {
                        m_unlockbtn.SetMoney(wasterData.m_unlockNeedItem);
                    }
                }
            }
        }
    }

    public void CancelSelect() {
        m_buildingData = null;
    }
}
