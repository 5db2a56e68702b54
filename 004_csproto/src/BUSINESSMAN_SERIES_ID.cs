/*
 * Stores BUSINESSMAN_SERIES_ID_DATA rows by int key; AddItem casts its object argument and throws
 * on a repeated key.
 */
using System.Collections.Generic;

using ProtoBuf;

[ProtoContract]
public class BUSINESSMAN_SERIES_ID
{

    public void AddItem(int id, object item)
    {
        Para.Add(id, (BUSINESSMAN_SERIES_ID_DATA)item);
    }

    [ProtoMember(1, IsRequired = true)]
    public Dictionary<int, BUSINESSMAN_SERIES_ID_DATA> Para = new Dictionary<int, BUSINESSMAN_SERIES_ID_DATA>();
}
