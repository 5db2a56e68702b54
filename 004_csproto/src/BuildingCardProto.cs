// automatically generated, do not modify

using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public class BUILDING_CARD_DATA
{
    /// <summary>
    /// The numbers 1 to 8 are the protobuf wire tags for the fields below; renumbering any of them
    /// breaks reading data serialized earlier.
    /// </summary>
    [ProtoMember(1, IsRequired = true)]
    public int ID { get; set; }

    [ProtoMember(2, IsRequired = true)]
    public string NAME { get; set; }

    [ProtoMember(3, IsRequired = true)]
    public string DESCRIPTION { get; set; }

    [ProtoMember(4, IsRequired = true)]
    public int TYPE { get; set; }

    [ProtoMember(5, IsRequired = true)]
    public int BUILDING_ID { get; set; }

    [ProtoMember(6, IsRequired = true)]
    public int NEED_ITEM { get; set; }

    [ProtoMember(7, IsRequired = true)]
    public int NEED_COUNT { get; set; }

    [ProtoMember(8, IsRequired = true)]
    public string COMMENT { get; set; }
}

[ProtoContract]
public class BUILDING_CARD
{
    public void AddItem(int id, object item)
    {
        // Throws InvalidCastException when item is not a BUILDING_CARD_DATA and ArgumentException
        // when id is already present in Para; an existing entry is never replaced.
        Para.Add(id, (BUILDING_CARD_DATA)item);
    }
    
    [ProtoMember(1, IsRequired = true)]
    public Dictionary<int, BUILDING_CARD_DATA> Para = new Dictionary<int, BUILDING_CARD_DATA>();
}
