/*
 * List item for the scene carousel. SetData binds a CIItemData_SelectBG and fills in the name,
 * icon and difficulty. Selection and clicks write the item's scene id to the owning
 * UIMapEditorCreateCI, so SetData must run first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TelmeDex;

public class UIMapEditorMapItem : CirculatoryItem
{
    private UIMapEditorCreateCI m_ciMain;
    private CIItemData_SelectBG m_data;

    public UIPanel m_uiPanel;
    public DaldanexLabel m_name;
    public DaldanexLabel m_difficult;
    public UITexture m_bg;
    public GameObject m_select;

    protected override void OnAwake()
    {
        UIEventListener.Get(gameObject).onClick = OnClickNGUIItem;
    }
    private void OnClickNGUIItem(GameObject obj)
    {
        OnClickEnhanceItem();
    }

    protected override void SetItemDepth(float depthCurveValue,int depthFactor,float itemCount)
    {
        // Depth is the absolute value of the curve value times the factor, truncated to an int.
        // For example, 0.75 × 10 gives 7 and -0.35 × 10 gives 3. It is written only when it
        // changes.
        if (m_uiPanel.depth != Mathf.Abs((int)(depthCurveValue * depthFactor)))
        {
            m_uiPanel.depth = Mathf.Abs((int)(depthCurveValue * depthFactor));
        }
    }
    public override void SetSelectState(bool isCenter)
    {
        if (m_uiPanel == null)
        {
            m_uiPanel = GetComponent<UIPanel>();
        }
        m_ciMain.SceneID = m_data.m_sceneID;
        m_select.SetActive(isCenter);
    }
    public override void OnClickEnhanceItem()
    {
        base.OnClickEnhanceItem();
        m_data.m_ciMain.SceneID = m_data.m_sceneID;
    }
    public override void SetData(IList datas, int index)
    {
        base.SetData(datas, index);
        m_data = (CIItemData_SelectBG)datas[index];
        m_name.Text = m_data.m_scenesData.NAME;
        m_ciMain = m_data.m_ciMain;
        m_bg.mainTexture = MapEditorTools.LoadTileIconTexture(m_data.m_scenesData.ICON);
        DIFFICULTY_DATA des = MapEditorTools.GetDifficultyData(m_data.m_scenesData.DIFFICULTY);
        // The difficulty label is left empty when no difficulty data is found.
        string difficult = string.Empty;
        if (des != null)
        {
            difficult = des.NAME;
        }
        m_difficult.Text = difficult;
    }
}

/// <summary>
/// One entry per scene, holding its id, the picker that owns it, and the scene row looked up on
/// construction.
/// </summary>
public class CIItemData_SelectBG
{
    public int m_sceneID;
    public UIMapEditorCreateCI m_ciMain;
    public SCENES_DATA m_scenesData;
    public CIItemData_SelectBG(int sceneID,UIMapEditorCreateCI ciMain)
    {
        m_sceneID = sceneID;
        m_ciMain = ciMain;
        m_scenesData = MapEditorTools.GetSceneData(m_sceneID);
    }
}
