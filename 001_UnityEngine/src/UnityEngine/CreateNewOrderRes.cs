/*
 * Groups the ordinary orders and skill orders produced by one ObjBusinessmanSys.CreateNewOrder
 * call.
 */
using System.Collections.Generic;

namespace UnityEngine
{
    public class CreateNewOrderRes
    {
        //创建的新订单
        public List<ObjOrderData> m_newOrderData= null;
        //创建的技能订单,可以通过isnew属性判断是否为技能订单
        public List<ObjOrderData> m_skillOrders= null;
    }
}
