/*
 * Stores CHAR_LEVEL_DATA rows by int key; AddItem throws on a repeated key.
 */
using System.Collections.Generic;

using ProtoBuf;

[ProtoContract]
public class CHAR_LEVEL
{

    public void AddItem(int id, object item)
    {
        Para.Add(id, (CHAR_LEVEL_DATA)item);
    }

    [ProtoMember(1, IsRequired = true)]
    public Dictionary<int, CHAR_LEVEL_DATA> Para = new Dictionary<int, CHAR_LEVEL_DATA>();
}
