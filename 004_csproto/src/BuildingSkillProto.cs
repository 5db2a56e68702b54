// automatically generated, do not modify

using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public class BUILDING_SKILL_DATA
{
    /// <summary>
    /// Tags 1 to 18 follow declaration order, with CARS at 17 placed after the asset strings; tags,
    /// not positions, decide the wire layout.
    /// </summary>
    [ProtoMember(1, IsRequired = true)]
    public int ID { get; set; }

    [ProtoMember(2, IsRequired = true)]
    public string NAME { get; set; }

    [ProtoMember(3, IsRequired = true)]
    public string DESCRIPTION { get; set; }

    [ProtoMember(4, IsRequired = true)]
    public string OPEN_SKILL_DIALOG { get; set; }

    [ProtoMember(5, IsRequired = true)]
    public int SKILL_ID { get; set; }

    [ProtoMember(6, IsRequired = true)]
    public int UPGRADE_CARD_ID { get; set; }

    [ProtoMember(7, IsRequired = true)]
    public int UPGRADE_CARD_COUNT { get; set; }

    [ProtoMember(8, IsRequired = true)]
    public int SCORE { get; set; }

    [ProtoMember(9, IsRequired = true)]
    public int FLOOR { get; set; }

    /// <summary>
    /// POSITION, REPAIR_ITEM and CARS share one getter rule: a null backing field becomes a cached
    /// empty array on first read, so none of them returns null.
    /// </summary>
    private int[] _POSITION;
    [ProtoMember(10, IsRequired = true)]
    public int[] POSITION
    {
        get { return _POSITION ?? (_POSITION=new int[0]); }
        set { _POSITION = value; }
    }

    /// <summary>
    /// No rule here links REPAIR_ITEM with REPAIR_TIME or REPAIR_PEOPLE_COUNT; the values are
    /// stored as given.
    /// </summary>
    private int[] _REPAIR_ITEM;
    [ProtoMember(11, IsRequired = true)]
    public int[] REPAIR_ITEM
    {
        get { return _REPAIR_ITEM ?? (_REPAIR_ITEM=new int[0]); }
        set { _REPAIR_ITEM = value; }
    }

    [ProtoMember(12, IsRequired = true)]
    public int REPAIR_TIME { get; set; }

    [ProtoMember(13, IsRequired = true)]
    public int REPAIR_PEOPLE_COUNT { get; set; }

    [ProtoMember(14, IsRequired = true)]
    public string ASSETBUNDLE { get; set; }

    [ProtoMember(15, IsRequired = true)]
    public string ATLAS { get; set; }

    [ProtoMember(16, IsRequired = true)]
    public string SPRITE { get; set; }

    /// <summary>
    /// Assigning null to CARS is allowed; the next read turns it back into an empty array rather
    /// than returning null.
    /// </summary>
    private int[] _CARS;
    [ProtoMember(17, IsRequired = true)]
    public int[] CARS
    {
        get { return _CARS ?? (_CARS=new int[0]); }
        set { _CARS = value; }
    }

    [ProtoMember(18, IsRequired = true)]
    public string COMMENT { get; set; }
}

[ProtoContract]
public class BUILDING_SKILL
{
    public void AddItem(int id, object item)
    {
        // Throws InvalidCastException for an item that is not a BUILDING_SKILL_DATA and
        // ArgumentException for an id already in Para.
        Para.Add(id, (BUILDING_SKILL_DATA)item);
    }
    
    [ProtoMember(1, IsRequired = true)]
    public Dictionary<int, BUILDING_SKILL_DATA> Para = new Dictionary<int, BUILDING_SKILL_DATA>();
}
