/*
 * Runs one tutorial step that waits for the player to click a given map tile. Play shows the
 * step's text and reads the target row, column and level from the first three TEACH_PARAMS. It
 * moves the teacher's click widget onto that tile's UI position and, half a second later, points
 * the finger at it. CheckTargetTileBeSelected then runs as the teacher's update delegate until a
 * left click hits the matching tile, and TeachClick hides the finger and advances. Play must run
 * first, because it sets the map editor control and the target the check reads.
 */
using System;
using System.Collections;
using UnityEngine;

public class TeachClickTileAction
{
    private UITeacher m_uiTeacher;

    private UIWidget m_targetClick;

    private int m_targetRow;

    private int m_targetColumn;

    private int m_targetLevel;

    private Camera m_uiCamera;

    private UIMapEditorControl m_mapEditorControl;

    public TeachClickTileAction(UITeacher ui)
    {
        m_uiTeacher = ui;
        m_uiCamera = NGUITools.FindCameraForLayer(m_uiTeacher.gameObject.layer);
    }

    public void Play(TEACHER_DATA data, TeacherDataList uiList)
    {
        m_uiTeacher.SetMessage(data.DESCRIPTION);

        m_mapEditorControl = UnityEngine.Object.FindObjectOfType<UIMapEditorControl>();
        // TEACH_PARAMS needs at least three entries, in the order row, column, level.
        m_targetRow = data.TEACH_PARAMS[0];
        m_targetColumn = data.TEACH_PARAMS[1];
        m_targetLevel = data.TEACH_PARAMS[2];
        Vector3 position = m_mapEditorControl.GetTileDataUIPosition(m_targetRow, m_targetColumn, m_targetLevel);
        m_targetClick = m_uiTeacher.m_clickTile;
        // The widget is placed before the coroutine runs, so the finger that appears 0.5 s later
        // points at the target tile.
        m_targetClick.transform.position = position;
        m_uiTeacher.StartCoroutine(DelaySetFingerPosition());

        m_uiTeacher.ToggleMask(false);
        m_uiTeacher.m_updateDelegate = CheckTargetTileBeSelected;
    }

    private void CheckTargetTileBeSelected()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // The ray may hit no object; such a click is ignored.
            GameObject gameObject = m_mapEditorControl.CameraRay();
            Tile component = gameObject != null ? gameObject.GetComponentInChildren<Tile>() : null;
            if (component != null)
            {
                MapEditorTileData data = component.m_data;
                // All three coordinates must match, so a tile with the same row and column on
                // another level does not count.
                if (data.m_row == this.m_targetRow && data.m_col == this.m_targetColumn && data.m_level == this.m_targetLevel)
                {
                    TeachClick();
                }
            }
        }
    }

    private void TeachClick()
    {
        m_uiTeacher.ToggleFinger(false, false, false, null);
        m_uiTeacher.DoNext(true);
        // Clearing the delegate stops the per-frame check, so DoNext(true) runs once per step.
        m_uiTeacher.m_updateDelegate = null;
    }

    private IEnumerator DelaySetFingerPosition()
    {
        yield return new WaitForSeconds(0.5f);
        m_uiTeacher.ToggleFinger(true, false, true, m_targetClick.transform);
        m_uiTeacher.DoNext(false);
    }
}
