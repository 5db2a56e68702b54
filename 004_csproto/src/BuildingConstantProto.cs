// automatically generated, do not modify

using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public class BUILDINGS_CONSTANT_DATA
{
    [ProtoMember(1, IsRequired = true)]
    public int ID { get; set; }

    [ProtoMember(2, IsRequired = true)]
    public string NAME { get; set; }

    [ProtoMember(3, IsRequired = true)]
    public string DESCRIPTION { get; set; }

    [ProtoMember(4, IsRequired = true)]
    public int VALUE { get; set; }

    [ProtoMember(5, IsRequired = true)]
    public float VALUE2 { get; set; }

    private float[] _VALUE3;
    [ProtoMember(6, IsRequired = true)]
    public float[] VALUE3
    {
        // VALUE3 is the only array member here; a null backing field is swapped for a new empty
        // float array on read, so the getter never yields null.
        get { return _VALUE3 ?? (_VALUE3=new float[0]); }
        set { _VALUE3 = value; }
    }

    [ProtoMember(7, IsRequired = true)]
    public string COMMENT { get; set; }
}

[ProtoContract]
public class BUILDINGS_CONSTANT
{
    public void AddItem(int id, object item)
    {
        // Keyed by the caller's id, which is not checked against the item's ID; repeating an id or
        // passing another type throws before Para changes.
        Para.Add(id, (BUILDINGS_CONSTANT_DATA)item);
    }
    
    [ProtoMember(1, IsRequired = true)]
    public Dictionary<int, BUILDINGS_CONSTANT_DATA> Para = new Dictionary<int, BUILDINGS_CONSTANT_DATA>();
}
