// automatically generated, do not modify

using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public class BUILDING_OBSTACLE_DATA
{
    [ProtoMember(1, IsRequired = true)]
    public int ID { get; set; }

    [ProtoMember(2, IsRequired = true)]
    public string NAME { get; set; }

    [ProtoMember(3, IsRequired = true)]
    public string DESCRIPTION { get; set; }

    [ProtoMember(4, IsRequired = true)]
    public int FLOOR { get; set; }

    [ProtoMember(5, IsRequired = true)]
    public int REMOVE_ITEM_ID { get; set; }

    [ProtoMember(6, IsRequired = true)]
    public int REMOVE_ITEM_COUNT { get; set; }

    /// <summary>
    /// The float members and int arrays from tag 7 on are independent values; nothing here checks
    /// their ranges or ties one to another.
    /// </summary>
    [ProtoMember(7, IsRequired = true)]
    public float DIAMOND_PRECENT { get; set; }

    /// <summary>
    /// Like CARD_COUNT, PRODUCTION_COUNT, BRIEFCASE_ID and BRIEFCASE_COUNT below, DIAMOND_COUNT
    /// reads as an empty array instead of null; the empty array is created once and cached in the
    /// backing field until a setter replaces it.
    /// </summary>
    private int[] _DIAMOND_COUNT;
    [ProtoMember(8, IsRequired = true)]
    public int[] DIAMOND_COUNT
    {
        get { return _DIAMOND_COUNT ?? (_DIAMOND_COUNT=new int[0]); }
        set { _DIAMOND_COUNT = value; }
    }

    [ProtoMember(9, IsRequired = true)]
    public float CARD_PRECENT { get; set; }

    private int[] _CARD_COUNT;
    [ProtoMember(10, IsRequired = true)]
    public int[] CARD_COUNT
    {
        get { return _CARD_COUNT ?? (_CARD_COUNT=new int[0]); }
        set { _CARD_COUNT = value; }
    }

    [ProtoMember(11, IsRequired = true)]
    public float PRODUCTION_PRECENT { get; set; }

    private int[] _PRODUCTION_COUNT;
    [ProtoMember(12, IsRequired = true)]
    public int[] PRODUCTION_COUNT
    {
        get { return _PRODUCTION_COUNT ?? (_PRODUCTION_COUNT=new int[0]); }
        set { _PRODUCTION_COUNT = value; }
    }

    [ProtoMember(13, IsRequired = true)]
    public float BRIEFCASE_PRECENT { get; set; }

    /// <summary>
    /// BRIEFCASE_ID and BRIEFCASE_COUNT are separate arrays with no length check between them, so
    /// code that indexes one by the other must check both lengths.
    /// </summary>
    private int[] _BRIEFCASE_ID;
    [ProtoMember(14, IsRequired = true)]
    public int[] BRIEFCASE_ID
    {
        get { return _BRIEFCASE_ID ?? (_BRIEFCASE_ID=new int[0]); }
        set { _BRIEFCASE_ID = value; }
    }

    private int[] _BRIEFCASE_COUNT;
    [ProtoMember(15, IsRequired = true)]
    public int[] BRIEFCASE_COUNT
    {
        get { return _BRIEFCASE_COUNT ?? (_BRIEFCASE_COUNT=new int[0]); }
        set { _BRIEFCASE_COUNT = value; }
    }

    /// <summary>
    /// Unlike most other tables here, this record ends at ASSETBUNDLE with no COMMENT field.
    /// </summary>
    [ProtoMember(16, IsRequired = true)]
    public string ASSETBUNDLE { get; set; }
}

[ProtoContract]
public class BUILDING_OBSTACLE
{
    public void AddItem(int id, object item)
    {
        // The id argument becomes the key regardless of the item's ID; duplicates and wrong types
        // throw.
        Para.Add(id, (BUILDING_OBSTACLE_DATA)item);
    }
    
    [ProtoMember(1, IsRequired = true)]
    public Dictionary<int, BUILDING_OBSTACLE_DATA> Para = new Dictionary<int, BUILDING_OBSTACLE_DATA>();
}
