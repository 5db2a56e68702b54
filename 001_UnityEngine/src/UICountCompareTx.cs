/*
 * Shows two counts rounded down to whole numbers and colours the left one with m_smallerColor when
 * it is below the right, otherwise with m_biggerColor. Equal counts take m_biggerColor.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class UICountCompareTx : UIPrefab
{
	public Color m_smallerColor = Color.red;

	public Color m_biggerColor = Color.green;

	public Text m_left;

	public Text m_right;

	public void SetCount(double left, double right)
	{
		if (this.m_left)
		{
			TT2Helper.SetText(this.m_left,Math.Floor(left));
			if (left < right)
			{
				this.m_left.color = this.m_smallerColor;
			}
			else
			{
				this.m_left.color = this.m_biggerColor;
			}
		}
		TT2Helper.SetText(this.m_right, Math.Floor(right));
	}
}
