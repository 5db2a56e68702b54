// automatically generated, do not modify

using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public class BRIEFCASE_REWARD_DATA
{
    [ProtoMember(1, IsRequired = true)]
    public int ID { get; set; }

    [ProtoMember(2, IsRequired = true)]
    public string NAME { get; set; }

    [ProtoMember(3, IsRequired = true)]
    public string DESCRIPTION { get; set; }

    [ProtoMember(4, IsRequired = true)]
    public float BUILDING_CARE_PROBABLITY { get; set; }

    private int[] _BUILDING_CARD_COUNT;
    [ProtoMember(5, IsRequired = true)]
    public int[] BUILDING_CARD_COUNT
    {
        // Reading an unset or null-assigned BUILDING_CARD_COUNT yields a fresh empty array that is
        // kept in the backing field, so callers need no null check.
        get { return _BUILDING_CARD_COUNT ?? (_BUILDING_CARD_COUNT=new int[0]); }
        set { _BUILDING_CARD_COUNT = value; }
    }

    [ProtoMember(6, IsRequired = true)]
    public string COMMENT { get; set; }
}

[ProtoContract]
public class BRIEFCASE_REWARD
{
    public void AddItem(int id, object item)
    {
        // Adds under the given id rather than the item's ID, so the two can differ; a duplicate
        // key or an item of another type throws.
        Para.Add(id, (BRIEFCASE_REWARD_DATA)item);
    }
    
    [ProtoMember(1, IsRequired = true)]
    public Dictionary<int, BRIEFCASE_REWARD_DATA> Para = new Dictionary<int, BRIEFCASE_REWARD_DATA>();
}
