/*
 * Game event of the UIReduceItem type carrying a cell position, an item and an optional UI rect
 * that defaults to null.
 */
using UnityEngine;

public class ReduceItem_HandlerEventArgs : GameEvent
{
    public ItemData m_item;
    public CellPosition m_pos;
    public RectTransform m_rectTransform;


    public ReduceItem_HandlerEventArgs(CellPosition pos,ItemData data, RectTransform rectTransform = null) : base(EEventType.UIReduceItem)
    {
        m_pos = pos;
        m_item = data;
        m_rectTransform = rectTransform;
    }
}
