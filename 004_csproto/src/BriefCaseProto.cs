// automatically generated, do not modify

using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public class BRIEFCASE_DATA
{
    [ProtoMember(1, IsRequired = true)]
    public int ID { get; set; }

    [ProtoMember(2, IsRequired = true)]
    public string NAME { get; set; }

    [ProtoMember(3, IsRequired = true)]
    public string DESCRIPTION { get; set; }

    private int[] _BRIEFCASE_REWRAD;
    [ProtoMember(4, IsRequired = true)]
    public int[] BRIEFCASE_REWRAD
    {
        // Never returns null: when the backing field is null, whether never set or set to null,
        // the first read stores and returns a new empty array.
        get { return _BRIEFCASE_REWRAD ?? (_BRIEFCASE_REWRAD=new int[0]); }
        set { _BRIEFCASE_REWRAD = value; }
    }

    [ProtoMember(5, IsRequired = true)]
    public float GOLD_MULTI { get; set; }

    [ProtoMember(6, IsRequired = true)]
    public string COMMENT { get; set; }
}

[ProtoContract]
public class BRIEFCASE
{
    public void AddItem(int id, object item)
    {
        // Throws if item is not a BRIEFCASE_DATA or if id is already a key; id is not compared
        // with the item's own ID.
        Para.Add(id, (BRIEFCASE_DATA)item);
    }
    
    [ProtoMember(1, IsRequired = true)]
    public Dictionary<int, BRIEFCASE_DATA> Para = new Dictionary<int, BRIEFCASE_DATA>();
}
