/*
 * Defines a protobuf-net table whose records carry an ID, display strings, a second name and a
 * comment under tags 1 to 6. DIFFICULTY keeps the records in Para by integer key. Rows go in
 * through AddItem before the whole object is serialized.
 */
using System.Collections.Generic;
[ProtoBuf.ProtoContractAttribute()]
public class DIFFICULTY_DATA
{
    private int id;

    private string name;

    private string description;

    private string icon;

    private string name2;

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
    /// <summary>
    /// NAME2 takes tag 5 and pushes COMMENT to tag 6, so this record's tag layout differs from the
    /// five-member tables that put COMMENT at 5.
    /// </summary>
    [ProtoBuf.ProtoMemberAttribute(5, IsRequired = true)]
    public string NAME2
    {
        get
        {
            return this.name2;
        }
        set
        {
            this.name2 = value;
        }
    }
    [ProtoBuf.ProtoMemberAttribute(6, IsRequired = true)]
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
public class DIFFICULTY
{
    public void AddItem(System.Int32 id, System.Object item)
    {
        Para.Add(id, ((DIFFICULTY_DATA)item));
    }
    /// <summary>
    /// Para is created at declaration, so a new DIFFICULTY starts with an empty dictionary rather
    /// than null. protobuf-net writes the dictionary as repeated key and value pairs under tag 1.
    /// </summary>
    [ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public Dictionary<int, DIFFICULTY_DATA> Para = new Dictionary<int, DIFFICULTY_DATA>();

}
