/*
 * One cell of the payment grid: FillData casts its entry to PAY_DATA and labels the button with
 * the RMB amount after a yuan sign.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using TelmeDex;

public class UIPayItem : ScrollGridItem
{
	#region Components

	public DaldanexButton m_payItemBtn;
	private PAY_DATA m_Payitem;

	#endregion


	public override void FillData (IList datas, int index)
	{
		m_Payitem = (PAY_DATA)datas[index];
		m_payItemBtn.m_label.Text = string.Format ("￥ {0}", m_Payitem.RMB);
	}

}
