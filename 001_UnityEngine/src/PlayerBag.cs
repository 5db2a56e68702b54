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

/// <summary>
/// The code-puzzle player's bag: items (tiles, actions, scenes, currencies …) with their counts, the pets and the
/// decorations owned.
/// </summary>
[System.Serializable]
public class PlayerBag : ObjBase
{
    public System.Collections.Generic.List<ObjItem> Items { get; set; }
    public System.Collections.Generic.List<ObjPet> Pets { get; set; }
    public System.Collections.Generic.List<int> Decorations { get; set; }

    public PlayerBag()
    {
        Items = new System.Collections.Generic.List<ObjItem>();
        Pets = new System.Collections.Generic.List<ObjPet>();
        Decorations = new System.Collections.Generic.List<int>();
    }

    /// <summary>
    /// Null when the bag has no such item.
    /// </summary>
    public ObjItem FindItem(int id)
    {
        return Items.Find(x => x.ID == id);
    }

    /// <summary>
    /// Puts a new item (count 0, marked new) in the bag, or gives the one already there.
    /// </summary>
    public ObjItem AddNormalItem(int id)
    {
        ObjItem item = FindItem(id);
        if (item == null)
        {
            item = new ObjItem();
            item.InitItem(id);
            ITEMS_DATA data;
            if (DICT_ITEMS.Para.TryGetValue(id, out data))
            {
                item.Type = data.TYPE;
            }
            Items.Add(item);
        }
        return item;
    }

    /// <summary>
    /// Sets the item's count (the server sends counts, not changes), adding the item first if the bag lacks it.
    /// </summary>
    public void UpdateItem(int id, int count)
    {
        AddNormalItem(id).UpdateItemCount(count);
    }

    public int GetPetCount()
    {
        return Pets.Count;
    }

    /// <summary>
    /// Null when the player does not own the pet.
    /// </summary>
    public ObjPet FindPet(int id)
    {
        return Pets.Find(x => x.ID == id);
    }
}
