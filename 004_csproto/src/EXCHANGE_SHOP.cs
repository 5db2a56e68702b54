/*
 * Defines a protobuf-net table of entries. Each entry pairs a REWARD id and REWARD_COUNT with a
 * SPEND_ITEM id and SPEND_ITEM_COUNT, and adds TYPE and SORT integers plus display text under tags
 * 1 to 10. Entries are stored by integer key in the Para dictionary of EXCHANGE_SHOP through
 * AddItem, and that object is what gets serialized.
 */
using System.Collections.Generic;
[ProtoBuf.ProtoContractAttribute()]
public class EXCHANGE_SHOP_DATA
{
    private int id;

    private string name;

    private string description;

    private int type;

    private int sort;

    private int reward;

    private int rewardCount;

    private int spendItem;

    private int spendItemCount;

    private string comment;
    [ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public int ID
    {
        get
        {
            return this.id;
        }
        set
        {
            this.id = value;
        }
    }
    [ProtoBuf.ProtoMemberAttribute(2, IsRequired = true)]
    public string NAME
    {
        get
        {
            return this.name;
        }
        set
        {
            this.name = value;
        }
    }
    [ProtoBuf.ProtoMemberAttribute(3, IsRequired = true)]
    public string DESCRIPTION
    {
        get
        {
            return this.description;
        }
        set
        {
            this.description = value;
        }
    }
    /// <summary>
    /// TYPE and SORT are plain integers; nothing in this class checks their range or links them to
    /// another table.
    /// </summary>
    [ProtoBuf.ProtoMemberAttribute(4, IsRequired = true)]
    public int TYPE
    {
        get
        {
            return this.type;
        }
        set
        {
            this.type = value;
        }
    }
    [ProtoBuf.ProtoMemberAttribute(5, IsRequired = true)]
    public int SORT
    {
        get
        {
            return this.sort;
        }
        set
        {
            this.sort = value;
        }
    }
    /// <summary>
    /// REWARD and SPEND_ITEM hold integer ids, and the two COUNT members hold their amounts. The
    /// counts are signed ints with no check, so zero or negative values pass through serialization
    /// unchanged.
    /// </summary>
    [ProtoBuf.ProtoMemberAttribute(6, IsRequired = true)]
    public int REWARD
    {
        get
        {
            return this.reward;
        }
        set
        {
            this.reward = value;
        }
    }
    [ProtoBuf.ProtoMemberAttribute(7, IsRequired = true)]
    public int REWARD_COUNT
    {
        get
        {
            return this.rewardCount;
        }
        set
        {
            this.rewardCount = value;
        }
    }
    [ProtoBuf.ProtoMemberAttribute(8, IsRequired = true)]
    public int SPEND_ITEM
    {
        get
        {
            return this.spendItem;
        }
        set
        {
            this.spendItem = value;
        }
    }
    [ProtoBuf.ProtoMemberAttribute(9, IsRequired = true)]
    public int SPEND_ITEM_COUNT
    {
        get
        {
            return this.spendItemCount;
        }
        set
        {
            this.spendItemCount = value;
        }
    }
    [ProtoBuf.ProtoMemberAttribute(10, IsRequired = true)]
    public string COMMENT
    {
        get
        {
            return this.comment;
        }
        set
        {
            this.comment = value;
        }
    }
}
[ProtoBuf.ProtoContractAttribute()]
public class EXCHANGE_SHOP
{
    /// <summary>
    /// A duplicate id throws ArgumentException from Dictionary.Add. Loading the same rows twice
    /// therefore needs a fresh EXCHANGE_SHOP, or known keys must be skipped first.
    /// </summary>
    public void AddItem(System.Int32 id, System.Object item)
    {
        Para.Add(id, ((EXCHANGE_SHOP_DATA)item));
    }
    [ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public Dictionary<int, EXCHANGE_SHOP_DATA> Para = new Dictionary<int, EXCHANGE_SHOP_DATA>();

}
