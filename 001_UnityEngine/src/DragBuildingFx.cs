/*
 * Toggles a group of objects on and off together: Hide deactivates and Show activates every
 * non-null entry in m_closeList through TT2Helper.SetGameObjectActive.
 */
using System.Collections.Generic;
using UnityEngine;

public class DragBuildingFx : MonoBehaviour
{
    public List<GameObject> m_closeList = new List<GameObject>();
    public GameObject m_changeMaterialObj;

    public Animator m_animator;

    public void Hide() {
        foreach (GameObject item in m_closeList) {
            if (item != null) {
                TT2Helper.SetGameObjectActive(item, false);
            }
        }
    }

    public void Show() {
        foreach (GameObject item in m_closeList) {
            if (item != null) {
                TT2Helper.SetGameObjectActive(item, true);
            }
        }
    }
}
