/*
 * Groups the PERMUTATION_DATA rows of one series id; the list starts empty.
 */
using System.Collections.Generic;

public class PermutationExcelData
{
	public int m_seriesId;

	public List<PERMUTATION_DATA> m_DATAs = new List<PERMUTATION_DATA>();

	public PermutationExcelData(int seriesId)
	{
		this.m_seriesId = seriesId;
	}
}
