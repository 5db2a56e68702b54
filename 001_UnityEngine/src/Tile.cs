/*
 * Editor tile that links a MapEditorTileData to its scene object and shows a selection marker
 * while selected. Clicks are passed to UIMapEditorBrush, which selects or deselects tiles through
 * the IsClick setter.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

public class Tile : MonoBehaviour, IPointerClickHandler
{
    public UIMapEditorControl m_control;
	public MapEditorTileData m_data;
	public GameObject m_selectObjPath;
    private GameObject m_selectObj;

    private bool m_isClick = false;

	/// <summary>
	/// Spawns the marker under the data's root object and registers it in the brush's m_selectObj
	/// so CancelClick can destroy it too; nothing happens without a marker prefab or root object.
	/// </summary>
	public void BeSelect()
	{
		GameObject obj = m_selectObjPath;
        if (obj == null) return;
		if (m_data == null || m_data.m_rootObj == null) return;
	    m_selectObj = (GameObject)GameObject.Instantiate(obj);
	    m_selectObj.transform.parent = m_data.m_rootObj.transform;
	    m_selectObj.transform.localPosition = Vector3.zero;
	    m_selectObj.transform.localScale = Vector3.one;
        if (m_control != null)
        {
            m_control.m_UIMapEditorBrush.m_selectObj.Add(m_selectObj);
        }
    }

	public void CancelSelect()
	{
        if (m_selectObj != null)
        {
           UnityEngine.Object.Destroy(m_selectObj);
        }
	}

    public bool IsClick
    {
        get
        {
            return m_isClick;
        }
        set
        {
            m_isClick = value;
            if (m_isClick)
            {
                BeSelect();
            }
            else
            {
                CancelSelect();
            }
        }
    }


    public void OnPointerClick(PointerEventData eventData)
    {
        // Clicks over UI, or in any mode other than camera control, are ignored.
        if (m_control.CheckClickUI()) return;
        if (!m_control.m_UIMapEditorBrush.CanMoveCamera) return;
        m_control.m_UIMapEditorBrush.OnClick(this);
    }

    public void OnClick()
    {
        IsClick = true;
    }

    public void OnDoubleClick()
    {
        IsClick = false;
    }

    public void OnClickAnthor()
    {
        IsClick = false;
    }

    
}
