/*
 * Grid cell for a payment item: FillData casts the list entry to PAY_DATA and shows its RMB value
 * after a currency sign on the button label.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TelmeDex;

public class ScrollGridPayItem : ScrollGridItem
{

    public DaldanexButton m_payItemBtn;
    // 充值商品数据
    private PAY_DATA m_payItemData;

    public override void FillData(IList datas, int index)
    {
        m_payItemData = (PAY_DATA)datas[index];
        m_payItemBtn.Label.Text = string.Format("￥ {0}", m_payItemData.RMB);
    }

}
