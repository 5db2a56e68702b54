/*
 * Fills a run-list table with drag items built from an answer list and sets each item's depth one
 * above the enclosing panel. One second later it removes the table's UIWidget. The delayed removal
 * is scheduled even when the list is null or empty.
 */
using System.Collections.Generic;
using UnityEngine;

public class UILock : MonoBehaviour
{
    public UIAutoHeightGrid m_runListTable;
    [HideInInspector] public bool AnswerListShowed = false;
    public void Init(List<AnswerAction> answerAcitons)
    {
        List<AnswerAction> answerList = answerAcitons;
        if (answerList != null && answerList.Count > 0)
        {
            DragItemCreateHelper.CreateDragItems(answerList, m_runListTable, false);
            UICountableDragItem dragItem = null;
            // One above the parent panel's depth, so the items draw over that panel.
            int initDepth = NGUITools.FindInParents<UIPanel>(m_runListTable.gameObject).depth + 1;
            List<Transform> runlistTransfmrms = m_runListTable.GetChildList();
            foreach (Transform trans in runlistTransfmrms)
            {
                dragItem = trans.GetComponent<UICountableDragItem>();
                dragItem.SetDragItemDepth(initDepth);
            }
            UnitySingleton<DragDropManager>.Instance.CheckHasUIDragDropItem();

        }
        // Invoke calls by method name, so renaming DelayDisableAnchor needs this string changed
        // too.
        Invoke("DelayDisableAnchor", 1f);
    }

    void DelayDisableAnchor()
    {
        // 禁止Anchor，否则会出现拖动栏长度为0的情况
        UIWidget uiWidget = m_runListTable.GetComponent<UIWidget>();
        GameObject.Destroy(uiWidget);
    }
}
