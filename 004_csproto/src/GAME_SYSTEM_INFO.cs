/*
 * Defines a protobuf-net table whose records hold an ID, NAME, DESCRIPTION, a button name and
 * icon, and COMMENT under tags 1 to 6. GAME_SYSTEM_INFO keeps the records in Para by integer key,
 * and AddItem fills it one record at a time.
 */
using System.Collections.Generic;
[ProtoBuf.ProtoContractAttribute()]
public class GAME_SYSTEM_INFO_DATA
{
    private int id;

    private string name;

    private string description;

    private string systemButtonName;

    private string systemButtonIcon;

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
    /// SYSTEM_BUTTON_NAME and SYSTEM_BUTTON_ICON are plain strings at tags 4 and 5; nothing here
    /// checks that they are set.
    /// </summary>
    [ProtoBuf.ProtoMemberAttribute(4, IsRequired = true)]
    public string SYSTEM_BUTTON_NAME
    {
        get
        {
            return this.systemButtonName;
        }
        set
        {
            this.systemButtonName = value;
        }
    }
    [ProtoBuf.ProtoMemberAttribute(5, IsRequired = true)]
    public string SYSTEM_BUTTON_ICON
    {
        get
        {
            return this.systemButtonIcon;
        }
        set
        {
            this.systemButtonIcon = value;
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
public class GAME_SYSTEM_INFO
{
    public void AddItem(System.Int32 id, System.Object item)
    {
        // Para.Add is used instead of the indexer, so a second record under the same id throws
        // rather than replacing the first.
        Para.Add(id, ((GAME_SYSTEM_INFO_DATA)item));
    }
    /// <summary>
    /// Para is a public field, so outside code can also add or remove entries directly without
    /// going through AddItem.
    /// </summary>
    [ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public Dictionary<int, GAME_SYSTEM_INFO_DATA> Para = new Dictionary<int, GAME_SYSTEM_INFO_DATA>();

}
