/*
 * An NGUI grid that stacks its children vertically using each child's own height instead of a
 * fixed cell height. Reposition runs on every Update. It places the transforms in m_constantList
 * first, then the remaining children. Each child advances the y offset by its panel height, or its
 * widget height, less the offset of its outline box.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIAutoHeightGrid : UIGrid {

    public List<Transform> m_constantList;

    void Awake()
    {
        m_constantList = new List<Transform>();
        Reposition();
    }

    protected override void Start()
    {
        if (!mInitDone) Init();
        Reposition();
    }

    public override void Reposition()
    {
        // While playing and not yet initialised, this only flags a reposition for later.
        if (Application.isPlaying && !mInitDone && NGUITools.GetActive(this))
        {
            mReposition = true;
            return;
        }

        if (!mInitDone) Init();

        List<Transform> children = GetChildList();

        MyResetPosition(children);

        if (keepWithinPanel) ConstrainWithinPanel();
        if (onReposition != null) onReposition();
    }

    /// <summary>
    /// Repositions every frame, so the layout follows children whose heights change.
    /// </summary>
    protected override void Update()
    {
        Reposition();
    }

    void MyResetPosition(List<Transform> list)
    {
        // Re-enable the reposition
        mReposition = false;

        Transform myTrans = transform;
        Vector3 pos = Vector3.zero;

        UIPanel panel;
        UIWidget widget;
        UICountableDragItem item;

        // heightTemp is the outline box's local y. The item is shifted down by it, and the next
        // step subtracts only cellHeight minus it, so each item advances the full cellHeight.
        // Example: box y 10, panel height 80 puts this item at -10 and the next at -80.
        float heightTemp = 0;
        if (m_constantList != null)
        {
            for (int i = 0, max = m_constantList.Count; i < max; i++)
            {
                Transform t = m_constantList[i];

                item = t.GetComponent<UICountableDragItem>();
                heightTemp = 0;
                if (item != null)
                {
                    widget = item.m_outLineBox;
                    heightTemp = widget.transform.localPosition.y;
                    pos.x = -widget.transform.localPosition.x;
                    pos.y -= heightTemp;
                    panel = t.GetComponent<UIPanel>();
                    // cellHeight is a grid field, so a constant entry without UICountableDragItem
                    // reuses the previous item's height.
                    cellHeight = panel.height;
                }
                t.localPosition = pos;
                pos.y -= (cellHeight - heightTemp);
                // Removed from the child list so it is not placed a second time below.
                list.Remove(m_constantList[i]);
            }
        }

        for (int i = 0, max = list.Count; i < max; i++)
        {
            Transform t = list[i];
            item = t.GetComponent<UICountableDragItem>();
            heightTemp = 0;
            if (item != null)
            {
                widget = item.m_outLineBox;
                heightTemp = widget.transform.localPosition.y;
                pos.x = -widget.transform.localPosition.x;
                pos.y -= heightTemp;
                panel = t.GetComponent<UIPanel>();
                cellHeight = panel.height;

                // Smooth mode moves 85% of the remaining distance per call; since Reposition runs
                // every frame, the item converges over several frames.
                if (animateSmoothly && Application.isPlaying && Vector3.SqrMagnitude(t.localPosition - pos) > 1)
                {
                    t.localPosition = Vector3.Lerp(t.localPosition, pos, 0.85f);
                }
                else
                {
                    t.localPosition = pos;
                }
            }
            else
            {
                // Plain widgets are offset right by half their width and advance by their full
                // height, because heightTemp stays 0.
                widget = t.GetComponent<UIWidget>();
                pos.x = widget.width / 2f;
                cellHeight = widget.height;
                t.localPosition = pos;
            }
            pos.y -= (cellHeight - heightTemp);
        }
    }
}
