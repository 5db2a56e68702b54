/*
 * Keeps a record of each diamond purchase, with its time stamp and amount, in two lists. The first
 * list holds every purchase. The daily list is emptied when the game is first entered and when it
 * is entered on a new day, so its count is the number of purchases made today.
 */
using System.Collections.Generic;
using System;
[Serializable]
public class ObjBuyDiamond:ISaveData
{
    public List<ObjBuyDiamondRecord> m_buyDiamondRecord = new List<ObjBuyDiamondRecord>();
    public List<ObjBuyDiamondRecord> m_buyDiamondRecordDaily = new List<ObjBuyDiamondRecord>();

    //今日已购买钻石次数
    public int BuyRecordToday { get { return m_buyDiamondRecordDaily.Count;} }

	public void OnBuyDiamond(int buyCount)
    {
        ObjBuyDiamondRecord temp = new ObjBuyDiamondRecord(TimeHelper.GetTimeStamp(), buyCount);
        // The same record object goes into both lists, so every entry in the daily list is also in
        // the full history.
        m_buyDiamondRecord.Add(temp);
        m_buyDiamondRecordDaily.Add(temp);
    }

	public void OnEnterGame (int offlineSeconds)
	{
		
	}

	public void OnFirstEnterGame ()
	{
		m_buyDiamondRecordDaily.Clear ();
	}

	public void OnMorrowEnterGame ()
	{
		m_buyDiamondRecordDaily.Clear ();
	}
}

[Serializable]
public class ObjBuyDiamondRecord
{
    //购买钻石时间
    public int m_buyDimaondTime;
    //购买钻石数量
    public int m_buyCount;

    /// <summary>
    /// Serializers that need an empty constructor use this one to rebuild saved records.
    /// </summary>
    public ObjBuyDiamondRecord() { }

    public ObjBuyDiamondRecord(int time,int count)
    {
        m_buyDimaondTime = time;
        m_buyCount = count;
    }
}
