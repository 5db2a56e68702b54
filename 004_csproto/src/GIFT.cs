/*
 * Defines a protobuf-net table whose records carry an ID, NAME, DESCRIPTION, ICON and COMMENT,
 * plus REWARD, which is a string array under tag 4. The REWARD getter never hands back null. GIFT
 * stores the records by integer key in Para through AddItem.
 */
using System.Collections.Generic;
[ProtoBuf.ProtoContractAttribute()]
public class GIFT_DATA
{
    /// <summary>
    /// This field can be null until REWARD is first read.
    /// </summary>
    private string[] _REWARD;

    private int id;

    private string name;

    private string description;

    private string icon;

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
    public string[] REWARD
    {
        get
        {
            // The getter replaces null with an empty array and keeps it, so readers never get
            // null. For example, after REWARD = null, the next read returns a zero-length array.
            if (_REWARD == null)
            {
                _REWARD = new string[] { };
            }
            return this._REWARD;
        }
        set
        {
            this._REWARD = value;
        }
    }
    [ProtoBuf.ProtoMemberAttribute(5, IsRequired = true)]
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
public class GIFT
{
    public void AddItem(System.Int32 id, System.Object item)
    {
        // The key is id as passed, not the record's ID, and a repeated key throws from
        // Dictionary.Add.
        Para.Add(id, ((GIFT_DATA)item));
    }
    [ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public Dictionary<int, GIFT_DATA> Para = new Dictionary<int, GIFT_DATA>();

}
