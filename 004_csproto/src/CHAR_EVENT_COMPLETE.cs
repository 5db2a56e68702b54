/*
 * Stores CHAR_EVENT_COMPLETE_DATA rows by int key; AddItem casts each object and throws on a
 * repeated key.
 */
using System.Collections.Generic;

using ProtoBuf;

[ProtoContract]
public class CHAR_EVENT_COMPLETE
{

    public void AddItem(int id, object item)
    {
        Para.Add(id, (CHAR_EVENT_COMPLETE_DATA)item);
    }

    [ProtoMember(1, IsRequired = true)]
    public Dictionary<int, CHAR_EVENT_COMPLETE_DATA> Para = new Dictionary<int, CHAR_EVENT_COMPLETE_DATA>();
}
