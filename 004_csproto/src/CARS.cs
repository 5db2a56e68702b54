/*
 * Stores CARS_DATA rows by int key; AddItem throws on a repeated key.
 */
using System.Collections.Generic;

using ProtoBuf;

[ProtoContract]
public class CARS
{

    public void AddItem(int id, object item)
    {
        Para.Add(id, (CARS_DATA)item);
    }

    [ProtoMember(1, IsRequired = true)]
    public Dictionary<int, CARS_DATA> Para = new Dictionary<int, CARS_DATA>();
}
