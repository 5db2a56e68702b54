/*
 * Stores BUSINESSMAN_DATA rows by int key for protobuf-net; AddItem throws if that key is already
 * present.
 */
using System.Collections.Generic;

using ProtoBuf;

[ProtoContract]
public class BUSINESSMAN
{

    public void AddItem(int id, object item)
    {
        Para.Add(id, (BUSINESSMAN_DATA)item);
    }

    [ProtoMember(1, IsRequired = true)]
    public Dictionary<int, BUSINESSMAN_DATA> Para = new Dictionary<int, BUSINESSMAN_DATA>();
}
