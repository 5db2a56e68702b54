// automatically generated, do not modify

using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public class ABOUT_DATA
{
    [ProtoMember(1, IsRequired = true)]
    public int ID { get; set; }

    [ProtoMember(2, IsRequired = true)]
    public string NAME { get; set; }

    [ProtoMember(3, IsRequired = true)]
    public string DESCRIPTION { get; set; }
}

[ProtoContract]
public class ABOUT
{
    /// <summary>
    /// Casts item to ABOUT_DATA and stores it under id; a wrong item type throws
    /// InvalidCastException and an id already in Para throws ArgumentException.
    /// </summary>
    public void AddItem(int id, object item)
    {
        Para.Add(id, (ABOUT_DATA)item);
    }
    
    /// <summary>
    /// Field number 1 is the wire tag for this table.
    /// </summary>
    [ProtoMember(1, IsRequired = true)]
    public Dictionary<int, ABOUT_DATA> Para = new Dictionary<int, ABOUT_DATA>();
}
