// automatically generated, do not modify

using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public class BUILDING_FACTORY_DATA
{
    /// <summary>
    /// Tags 1 to 16 identify these fields on the wire and must stay fixed; a new field needs an
    /// unused number rather than a reused one.
    /// </summary>
    [ProtoMember(1, IsRequired = true)]
    public int ID { get; set; }

    [ProtoMember(2, IsRequired = true)]
    public string NAME { get; set; }

    [ProtoMember(3, IsRequired = true)]
    public string DESCRIPTION { get; set; }

    [ProtoMember(4, IsRequired = true)]
    public int WORK_PERIOD { get; set; }

    [ProtoMember(5, IsRequired = true)]
    public int PRODUCT_ID { get; set; }

    [ProtoMember(6, IsRequired = true)]
    public int PRODUCT_COUNT { get; set; }

    [ProtoMember(7, IsRequired = true)]
    public int STORAGE_COUNT { get; set; }

    [ProtoMember(8, IsRequired = true)]
    public int COMBINATION_EXP { get; set; }

    [ProtoMember(9, IsRequired = true)]
    public int FLOOR { get; set; }

    [ProtoMember(10, IsRequired = true)]
    public int SCORE { get; set; }

    /// <summary>
    /// The string members from tag 11 on start as null on a new instance, unlike the int members,
    /// which start at 0.
    /// </summary>
    [ProtoMember(11, IsRequired = true)]
    public string PROFESSIONAL_ICON { get; set; }

    [ProtoMember(12, IsRequired = true)]
    public string PROFESSIONAL_NAME { get; set; }

    [ProtoMember(13, IsRequired = true)]
    public string ASSETBUNDLE { get; set; }

    [ProtoMember(14, IsRequired = true)]
    public string ATLAS { get; set; }

    [ProtoMember(15, IsRequired = true)]
    public string SPRITE { get; set; }

    [ProtoMember(16, IsRequired = true)]
    public string COMMENT { get; set; }
}

[ProtoContract]
public class BUILDING_FACTORY
{
    public void AddItem(int id, object item)
    {
        // Stores the cast item under id; a second AddItem with the same id throws
        // ArgumentException, and a non-BUILDING_FACTORY_DATA item throws InvalidCastException.
        Para.Add(id, (BUILDING_FACTORY_DATA)item);
    }
    
    /// <summary>
    /// Initialized at construction so AddItem can be called on a new instance without any setup
    /// step.
    /// </summary>
    [ProtoMember(1, IsRequired = true)]
    public Dictionary<int, BUILDING_FACTORY_DATA> Para = new Dictionary<int, BUILDING_FACTORY_DATA>();
}
