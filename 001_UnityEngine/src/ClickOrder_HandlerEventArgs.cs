/*
 * Requests the complete-order popout, carrying the order data, its order grid data and a
 * businessman position as one vector.
 */
using UnityEngine;

public class ClickOrder_HandlerEventArgs: ShowPopout_HandlerEventArgs
{
    public ObjOrderData m_data;
    public ObjOrderGridData m_gridData;
    public Vector3 m_businessmanPos;

    public ClickOrder_HandlerEventArgs(ObjOrderData data, ObjOrderGridData gridData,Vector3 businessmanPos) : base(EPopoutType.CompleteOrder)
    {
        m_data = data;
        m_gridData = gridData;
        m_businessmanPos = businessmanPos;
    }
}
