// automatically generated, do not modify

using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public class BUILDING_HOUSE_DATA
{
    /// <summary>
    /// Field tags run 1 to 11 in declaration order; these numbers, not the property names, are what
    /// serialized data depends on.
    /// </summary>
    [ProtoMember(1, IsRequired = true)]
    public int ID { get; set; }

    [ProtoMember(2, IsRequired = true)]
    public string NAME { get; set; }

    [ProtoMember(3, IsRequired = true)]
    public string DESCRIPTION { get; set; }

    [ProtoMember(4, IsRequired = true)]
    public int PEOPLE_ID { get; set; }

    [ProtoMember(5, IsRequired = true)]
    public int COMBINATION_EXP { get; set; }

    [ProtoMember(6, IsRequired = true)]
    public int FLOOR { get; set; }

    [ProtoMember(7, IsRequired = true)]
    public int SCORE { get; set; }

    /// <summary>
    /// String members such as ASSETBUNDLE, ATLAS and SPRITE start as null on a new instance, unlike
    /// the int members, which start at 0.
    /// </summary>
    [ProtoMember(8, IsRequired = true)]
    public string ASSETBUNDLE { get; set; }

    [ProtoMember(9, IsRequired = true)]
    public string ATLAS { get; set; }

    [ProtoMember(10, IsRequired = true)]
    public string SPRITE { get; set; }

    [ProtoMember(11, IsRequired = true)]
    public string COMMENT { get; set; }
}

[ProtoContract]
public class BUILDING_HOUSE
{
    public void AddItem(int id, object item)
    {
        // Adds without replacing: a duplicate id or an item of another type throws.
        Para.Add(id, (BUILDING_HOUSE_DATA)item);
    }
    
    [ProtoMember(1, IsRequired = true)]
    public Dictionary<int, BUILDING_HOUSE_DATA> Para = new Dictionary<int, BUILDING_HOUSE_DATA>();
}
