/*
 * Defines a protobuf-net table whose records describe one entry each: an ID, text, TYPE and
 * QUALITY integers, and asset strings for icon, prefab, hit effect and hit sound under tags 1 to
 * 10. Two optional members, ATLAS and BASE_COUNT, follow at tags 11 and 12. ITEMS gathers the
 * records by integer key in Para, filled through AddItem, and that object is what gets serialized.
 */
using System.Collections.Generic;
[ProtoBuf.ProtoContractAttribute()]
public class ITEMS_DATA
{
    private int id;

    private string name;

    private string description;

    private int type;

    private int quality;

    private string icon;

    private string prefab;

    private string fxHit;

    private string soundHit;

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
    /// TYPE and QUALITY are unchecked integers; any value, including zero or a negative one, is
    /// stored as given.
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
    public int QUALITY
    {
        get
        {
            return this.quality;
        }
        set
        {
            this.quality = value;
        }
    }
    [ProtoBuf.ProtoMemberAttribute(6, IsRequired = true)]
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
    [ProtoBuf.ProtoMemberAttribute(7, IsRequired = true)]
    public string PREFAB
    {
        get
        {
            return this.prefab;
        }
        set
        {
            this.prefab = value;
        }
    }
    /// <summary>
    /// FX_HIT and SOUND_HIT are kept as strings; nothing here loads or validates them.
    /// </summary>
    [ProtoBuf.ProtoMemberAttribute(8, IsRequired = true)]
    public string FX_HIT
    {
        get
        {
            return this.fxHit;
        }
        set
        {
            this.fxHit = value;
        }
    }
    [ProtoBuf.ProtoMemberAttribute(9, IsRequired = true)]
    public string SOUND_HIT
    {
        get
        {
            return this.soundHit;
        }
        set
        {
            this.soundHit = value;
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
    // town: the columns the town builder reads
    private string atlas;

    private int baseCount;
    /// <summary>
    /// Tags 11 and 12 lack IsRequired, unlike tags 1 to 10, so protobuf-net can leave default
    /// values out when writing. A null ATLAS or a zero BASE_COUNT then reads back as the default.
    /// Data written without these tags still loads, because absent fields take their defaults.
    /// </summary>
    [ProtoBuf.ProtoMemberAttribute(11)]
    public string ATLAS
    {
        get
        {
            return this.atlas;
        }
        set
        {
            this.atlas = value;
        }
    }
    /// <summary>
    /// BASE_COUNT is a signed int with no range check. Zero is its default and may be left off the
    /// wire.
    /// </summary>
    [ProtoBuf.ProtoMemberAttribute(12)]
    public int BASE_COUNT
    {
        get
        {
            return this.baseCount;
        }
        set
        {
            this.baseCount = value;
        }
    }
}
[ProtoBuf.ProtoContractAttribute()]
public class ITEMS
{
    public void AddItem(System.Int32 id, System.Object item)
    {
        // The cast is explicit, so only ITEMS_DATA or null is accepted, and a duplicate id throws
        // from Dictionary.Add.
        Para.Add(id, ((ITEMS_DATA)item));
    }
    [ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public Dictionary<int, ITEMS_DATA> Para = new Dictionary<int, ITEMS_DATA>();

}
