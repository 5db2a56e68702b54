/*
 * Defines a protobuf-net table whose records pair an integer EXP with a NAME, a description and
 * level display data in LEVEL_NAME and LEVEL_ICON, under tags 1 to 8. EXP stores the records in
 * Para by integer key, filled one at a time through AddItem.
 */
using System.Collections.Generic;
[ProtoBuf.ProtoContractAttribute()]
public class EXP_DATA
{
    private int id;

    private string name;

    private int exp;

    private string description;

    private string levelName;

    private string levelIcon;

    private string comment;

    private string icon;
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
    /// <summary>
    /// EXP is a signed 32-bit value, and the record keeps it as given with no range check.
    /// </summary>
    [ProtoBuf.ProtoMemberAttribute(3, IsRequired = true)]
    public int EXP
    {
        get
        {
            return this.exp;
        }
        set
        {
            this.exp = value;
        }
    }
    [ProtoBuf.ProtoMemberAttribute(4, IsRequired = true)]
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
    [ProtoBuf.ProtoMemberAttribute(5, IsRequired = true)]
    public string LEVEL_NAME
    {
        get
        {
            return this.levelName;
        }
        set
        {
            this.levelName = value;
        }
    }
    [ProtoBuf.ProtoMemberAttribute(6, IsRequired = true)]
    public string LEVEL_ICON
    {
        get
        {
            return this.levelIcon;
        }
        set
        {
            this.levelIcon = value;
        }
    }
    [ProtoBuf.ProtoMemberAttribute(7, IsRequired = true)]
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
    /// <summary>
    /// ICON takes tag 8, after COMMENT, whereas the other tables here put ICON before COMMENT.
    /// protobuf-net matches members by tag, so their order in the source does not matter, but this
    /// tag must stay 8.
    /// </summary>
    [ProtoBuf.ProtoMemberAttribute(8, IsRequired = true)]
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
}
[ProtoBuf.ProtoContractAttribute()]
public class EXP
{
    /// <summary>
    /// The cast happens before the insert, so an item of the wrong type throws before Para is
    /// touched.
    /// </summary>
    public void AddItem(System.Int32 id, System.Object item)
    {
        Para.Add(id, ((EXP_DATA)item));
    }
    [ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public Dictionary<int, EXP_DATA> Para = new Dictionary<int, EXP_DATA>();

}
