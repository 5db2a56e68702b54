/*
 * Defines a protobuf-net table whose records hold an ID and NAME, DESCRIPTION, ICON and COMMENT
 * strings under tags 1 to 5. EXCHANGE_SHOP_TYPE collects these records by integer key in Para
 * through AddItem.
 */
using System.Collections.Generic;
[ProtoBuf.ProtoContractAttribute()]
public class EXCHANGE_SHOP_TYPE_DATA
{
    private int id;

    private string name;

    private string description;

    private string icon;

    private string comment;
    /// <summary>
    /// ID is the record's own number. The dictionary key in Para is passed to AddItem separately,
    /// so the two can differ.
    /// </summary>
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
    [ProtoBuf.ProtoMemberAttribute(4, IsRequired = true)]
    public string ICON
    {
        get
        {
            return this.icon;
        }
        set
        {
            this.icon = value;
        }
    }
    [ProtoBuf.ProtoMemberAttribute(5, IsRequired = true)]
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
public class EXCHANGE_SHOP_TYPE
{
    public void AddItem(System.Int32 id, System.Object item)
    {
        // A null item casts without error and is stored as a null value under id.
        Para.Add(id, ((EXCHANGE_SHOP_TYPE_DATA)item));
    }
    [ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public Dictionary<int, EXCHANGE_SHOP_TYPE_DATA> Para = new Dictionary<int, EXCHANGE_SHOP_TYPE_DATA>();

}
