/*
 * Keeps BUILDING_TYPE_ID_DATA rows in a protobuf-net dictionary keyed by int, filled one row at a
 * time through AddItem.
 */
using System.Collections.Generic;

using ProtoBuf;

[ProtoContract]
public class BUILDING_TYPE_ID
{

    public void AddItem(int id, object item)
    {
        Para.Add(id, (BUILDING_TYPE_ID_DATA)item);
    }

    [ProtoMember(1, IsRequired = true)]
    public Dictionary<int, BUILDING_TYPE_ID_DATA> Para = new Dictionary<int, BUILDING_TYPE_ID_DATA>();
}
