/*
 * Keeps undo and redo history as deep-copied map snapshots: m_mainStep holds undo states and
 * m_subStep holds redo states. AddStep records a state and clears redo. LastStep and NextStep each
 * move one snapshot across, save a copy of the control's current map on the other stack, and
 * return a copy. Buttons are shown only when their stack is non-empty.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIMapEditorStepControl : MonoBehaviour
{
    public Stack<MapEditorMapData> m_mainStep = new Stack<MapEditorMapData>();
    public Stack<MapEditorMapData> m_subStep = new Stack<MapEditorMapData>();

    public DaldanexButton m_lastStep;
    public DaldanexButton m_nextStep;

    public UIMapEditorControl m_control;

    public bool LastStepState
    {
        get { return m_mainStep.Count > 0; }
    }

    public bool NextStepState
    {
        get { return m_subStep.Count > 0; }
    }

    void Start()
    {
        UIEventListener.Get(m_lastStep.gameObject).onClick = (x) =>
        {
            m_control.LastStep();
        };
        UIEventListener.Get(m_nextStep.gameObject).onClick = (x) =>
        {
            m_control.NextStep();
        };
        UpdateButtonShow();
    }

    /// <summary>
    /// 添加操作步骤
    /// </summary>
    public void AddStep(MapEditorMapData data)
    {
        // The snapshot is copied so later edits cannot change it; any new edit clears the redo
        // history.
        m_mainStep.Push(DataTools.CopyData(data));
        m_subStep.Clear();
        UpdateButtonShow();
    }

    public MapEditorMapData LastStep()
    {
        if (!LastStepState)
        {
            return null;
        }
        MapEditorMapData lastStepData = m_mainStep.Pop();
        // The current map is saved before the older state is returned, so NextStep can return to
        // it.
        m_subStep.Push(DataTools.CopyData(m_control.m_mapData));
        UpdateButtonShow();
        return DataTools.CopyData(lastStepData);
    }

    public MapEditorMapData NextStep()
    {
        if (!NextStepState)
        {
            return null;
        }
        MapEditorMapData nextSetpData = m_subStep.Pop();
        // Returns null when there is nothing to redo; otherwise the current map moves to the undo
        // stack.
        m_mainStep.Push(DataTools.CopyData(m_control.m_mapData));
        UpdateButtonShow();
        return DataTools.CopyData(nextSetpData);
    }

    public void UpdateButtonShow()
    {
        if(m_lastStep != null)
        {
            m_lastStep.gameObject.SetActive(LastStepState);
        }
        if (m_nextStep != null)
        {
            m_nextStep.gameObject.SetActive(NextStepState);
        }
    }
}
