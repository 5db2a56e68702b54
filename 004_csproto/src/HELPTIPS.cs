/*
 * Defines a protobuf-net table whose records hold an ID, NAME, DESCRIPTION, SORT, GAME_SYSTEM_TYPE
 * and COMMENT under tags 1 to 6. HELPTIPS collects these records by integer key in Para, and
 * AddItem adds them one at a time.
 */
using System.Collections.Generic;
[ProtoBuf.ProtoContractAttribute()]
public class HELPTIPS_DATA
{
    private int id;

    private string name;

    private string description;

    private int sort;

    private int gameSystemType;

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
    /// SORT and GAME_SYSTEM_TYPE are plain integers. Nothing in this file orders records by SORT or
    /// checks GAME_SYSTEM_TYPE.
    /// </summary>
    [ProtoBuf.ProtoMemberAttribute(4, IsRequired = true)]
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
    [ProtoBuf.ProtoMemberAttribute(5, IsRequired = true)]
    public int GAME_SYSTEM_TYPE
    {
        get
        {
            return this.gameSystemType;
        }
        set
        {
            this.gameSystemType = value;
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
public class HELPTIPS
{
    public void AddItem(System.Int32 id, System.Object item)
    {
        // Para is a Dictionary, so records are found by id. Its enumeration order is not
        // guaranteed to follow id or SORT.
        Para.Add(id, ((HELPTIPS_DATA)item));
    }
    [ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public Dictionary<int, HELPTIPS_DATA> Para = new Dictionary<int, HELPTIPS_DATA>();

}
