/*
 * Stores COMBINATION_QUALITY_DATA rows by int key; AddItem casts its object argument and throws on
 * a repeated key.
 */
using System.Collections.Generic;

using ProtoBuf;

[ProtoContract]
public class COMBINATION_QUALITY
{

    public void AddItem(int id, object item)
    {
        Para.Add(id, (COMBINATION_QUALITY_DATA)item);
    }

    [ProtoMember(1, IsRequired = true)]
    public Dictionary<int, COMBINATION_QUALITY_DATA> Para = new Dictionary<int, COMBINATION_QUALITY_DATA>();
}
