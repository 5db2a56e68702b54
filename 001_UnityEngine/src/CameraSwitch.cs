/*
 * Tracks one current battle camera: Awake makes the first array entry current and activates it,
 * and switching by GameObject name deactivates the old camera and activates the new one.
 */
using UnityEngine;

public class CameraSwitch : MonoBehaviour
{
    private Camera m_curBattleCamera;
    public Camera m_editorCamera;
    public Camera[] m_allBattleCameras;

    public Camera m_battleCamera
    {
        get { return m_curBattleCamera; }
    }

    void Awake()
    {
        // The array must hold at least one camera, or indexing it here throws.
        m_curBattleCamera = m_allBattleCameras[0];
        m_curBattleCamera.gameObject.SetActive(true);
    }

    public void SetBattleCameraActive(string camName)
    {
        // No match leaves the current camera unchanged; with duplicate names each match is
        // activated in turn, so the last one stays current.
        foreach (Camera cam in m_allBattleCameras)
        {
            if (cam.name == camName)
            {
                m_curBattleCamera.gameObject.SetActive(false);
                m_curBattleCamera = cam;
                m_curBattleCamera.gameObject.SetActive(true);
            }
        }
    }
}
