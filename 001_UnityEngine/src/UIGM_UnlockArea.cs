/*
 * On button click, calls the saved map-area record's UnlockMapArea with int.MaxValue.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIGM_UnlockArea : MonoBehaviour
{
    public Button m_btn;

    private void Start() {
        m_btn.onClick.AddListener(() => {
            Singleton<GameSaver>.Instance.Recoder.m_map.m_area.UnlockMapArea(int.MaxValue);
        });
    }
}
