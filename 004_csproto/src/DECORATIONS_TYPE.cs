/*
 * Holds one table of records keyed by integer, ready for protobuf-net serialization.
 * DECORATIONS_TYPE_DATA carries one record's five members under tags 1 to 5. DECORATIONS_TYPE
 * gathers the records into its Para dictionary, which AddItem fills, and that object is what gets
 * serialized.
 */
using System.Collections.Generic;
[ProtoBuf.ProtoContractAttribute()]
public class DECORATIONS_TYPE_DATA
{
    private int id;

    private string name;

    private string description;

    private string icon;

    private string comment;
    /// <summary>
    /// Tags 1 to 5 identify each member on the wire, so renumbering or reusing a tag breaks reading
    /// data written earlier. IsRequired makes protobuf-net write the value even when it equals the
    /// default.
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
public class DECORATIONS_TYPE
{
    /// <summary>
    /// Takes the record as object and casts it, so a value of another type throws
    /// InvalidCastException. A repeated id throws from Dictionary.Add and leaves Para unchanged.
    /// </summary>
    public void AddItem(System.Int32 id, System.Object item)
    {
        Para.Add(id, ((DECORATIONS_TYPE_DATA)item));
    }
    [ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public Dictionary<int, DECORATIONS_TYPE_DATA> Para = new Dictionary<int, DECORATIONS_TYPE_DATA>();

}
