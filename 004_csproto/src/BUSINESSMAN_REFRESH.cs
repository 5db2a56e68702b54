/*
 * Stores BUSINESSMAN_REFRESH_DATA rows by int key; AddItem casts each object and rejects a
 * repeated key.
 */
using System.Collections.Generic;

using ProtoBuf;

[ProtoContract]
public class BUSINESSMAN_REFRESH
{

    public void AddItem(int id, object item)
    {
        Para.Add(id, (BUSINESSMAN_REFRESH_DATA)item);
    }

    [ProtoMember(1, IsRequired = true)]
    public Dictionary<int, BUSINESSMAN_REFRESH_DATA> Para = new Dictionary<int, BUSINESSMAN_REFRESH_DATA>();
}
