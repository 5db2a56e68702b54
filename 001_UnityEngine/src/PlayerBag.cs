using System;
using csproto;


public enum SnowManLostPart
{
    /// <summary>
    /// Bit flags: the values are powers of two so parts can be combined with bitwise OR.
    /// </summary>
    Lost_Hand = 0x01,
    Lost_Hat = 0x02,
    Lost_Nose = 0x04,
}


[System.Serializable]
public class ObjItem : ObjBase
{
    public int ID { get; set; }
    public bool IsNew { get; set; }
    public int Count { get; set; }
    public int Type { get; set; }

    public ObjItem()
    {
        ID = 0;
        Count = 0;
        IsNew = false;
        Type = 0;
    }

    public void ItemChecked()
    {
        IsNew = false;
    }

    public void InitItem(int id)
    {
        ID = id;
        IsNew = true;
        Count = 0;
    }

    public bool UpdateItemCount(int count)
    {
        // Sets the absolute count rather than adding to it, and always returns true.
        Count = count;
        Debugger.Log("[tovi] 物品{0}数量更新，剩余量{1}", ID, Count);
        return true;
    }

    public void SetCount(int count)
    {
        Count = count;
    }

    public void FillObject(csproto.CSItemInfo itemInfo)
    {
        itemInfo.id = (uint)ID;
        itemInfo.count = (uint)Count;
        itemInfo.type = (uint)Type;
        itemInfo.isNew = Convert.ToUInt32(IsNew);
    }
}
