/*
 * Drives brush strokes from the left mouse button each frame. While the button is held, unless the
 * pointer is over UI, it starts or continues a stroke through UIMapEditorBrush and paints the tile
 * under the cursor. On release it finishes the stroke and refreshes the editor.
 */
using UnityEngine;

public class MouseBrush : MonoBehaviour
{

    public UIMapEditorControl m_control;

    private Tile m_last;
    
    void Update()
    {
        if (Input.GetMouseButtonDown(0) || Input.GetMouseButton(0))
        {
            if (m_control.CheckClickUI())
            {
                return;
            }
            // Called on every held frame; OnSlipBegin does its setup only while isBrushing is
            // false.
            m_control.m_UIMapEditorBrush.OnSlipBegin();
			GameObject gameObj = m_control.CameraRay();
			if (gameObj == null) return;
			Tile tile = gameObj.GetComponent<Tile>();
			if (tile == null) return;
			m_control.m_UIMapEditorBrush.OnSlip(tile.m_data);
			this.m_last = tile;
        }
        else if (Input.GetMouseButtonUp(0))
        {
            // A release with no active stroke, such as in camera mode, does nothing.
            if (!m_control.m_UIMapEditorBrush.isBrushing)
            {
                return;
            }
            m_control.FindBlocksAndReplace();
            m_control.m_UIMapEditorBrush.OnSlipEnd(m_last);
            if (m_control.m_UILevel.m_uiObj.activeSelf)
            {
                m_control.m_UILevel.ShowAllLevels();
            }
            GameSystem.EventMgr.TriggerEvent(new GameEvent(EventDefine.TilePropertyRefresh));
            GameSystem.EventMgr.TriggerEvent(new GameEvent(EventDefine.UIMapEditorCameraMove));
        }
    }
}
