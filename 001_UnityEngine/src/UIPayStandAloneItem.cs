/*
 * One cell of the stand-alone grid. FillData stores the PAY_STANDALONE_DATA entry, labels the
 * button with its RMB price and binds the click. A click logs the item ID and reports a successful
 * purchase to BuyCallback, which recolours the button with m_boughtColor.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UIPayStandAloneItem : ScrollGridItem
{
	#region Components

	public DaldanexButton m_payItemBtn;
	public Color m_boughtColor;
	private PAY_STANDALONE_DATA m_Payitem;
	private string m_orderID;
	#endregion


	public override void FillData (IList datas, int index)
	{
		m_Payitem = (PAY_STANDALONE_DATA)datas[index];
		m_payItemBtn.m_label.Text = string.Format ("￥ {0}",m_Payitem.RMB);
	
		EventDelegate.Add(m_payItemBtn.m_button.onClick, OnClick_Item);

	}

	
	
	void OnClick_Item ()
	{
		int id = m_Payitem.ID;

		Debug.LogError (id.ToString());
		Debugger.LogWarning ("单机支付逻辑");
		BuyCallback (true, m_Payitem.ID.ToString ());
	}
	
	/// <summary>
	/// 购买回调
	/// </summary>
	/// <param name="result">购买结果</param>
	void BuyCallback (bool result, string id)
	{
		Debugger.Log ("[kai]buy res{0}", result);
		// Only a true result changes the button colour; false leaves it as it was.
		if (result)
		{
			m_payItemBtn.SetDefaultColor (m_boughtColor);
		}
	}
}
