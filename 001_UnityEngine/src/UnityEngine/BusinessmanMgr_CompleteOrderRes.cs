/*
 * Carries the outcome of completing one order back to the caller. It holds whether the order
 * succeeded, the grid slot, the old order, the businessman and any new orders created afterwards.
 * Reset clears every field.
 */
namespace UnityEngine
{
    //订单结果,记录了输入订单后的id列表
    public class BusinessmanMgr_CompleteOrderRes
    {
        //订单是否完成
        public bool m_completeOrderRes = false;
        public int m_orderId = 0;
        public ObjOrderGridData m_gridData = null;
        //旧的订单的数据
        public ObjOrderData m_oldOrderData = null;
        public ObjBusinessmanData m_businessman = null;
        //新的订单的数据
        public CreateNewOrderRes m_newOrderRes = null;

        public void Reset()
        {
            m_completeOrderRes = false;

            m_orderId = 0;
            m_gridData = null;
            m_oldOrderData = null;
            m_businessman = null;
            m_newOrderRes = null;
        }

    }
}
