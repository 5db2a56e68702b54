/*
 * Describes one character level row for protobuf-net: the level, the experience needed to go up,
 * the building type and businessman kind it unlocks, order grid and order counts, and three order
 * percentages.
 */
using ProtoBuf;

/// <summary>
/// ORDER1_PERCENT to ORDER3_PERCENT are three separate floats at tags 9 to 11; nothing here makes
/// them sum to any total or keeps them in range. The unlock ids are plain ints that are not checked
/// against other tables.
/// </summary>
[ProtoContract]
public class CHAR_LEVEL_DATA
{
    //ID
    [ProtoMember(1, IsRequired = true)]
    public int ID { get; set; }

    //名字
    [ProtoMember(2, IsRequired = true)]
    public string NAME { get; set; }

    //描述
    [ProtoMember(3, IsRequired = true)]
    public string DESCRIPTION { get; set; }

    //等级
    [ProtoMember(4, IsRequired = true)]
    public int LEVEL { get; set; }

    //升级所需经验
    [ProtoMember(5, IsRequired = true)]
    public int UPGRADE_EXP { get; set; }

    //解锁的房间ID
    [ProtoMember(6, IsRequired = true)]
    public int UNLOCK_BUILDING_TYPE_ID { get; set; }

    //解锁的商人ID
    [ProtoMember(7, IsRequired = true)]
    public int UNLOCK_BUSINESSMAN_KIND_ID { get; set; }

    //订单表格数量
    [ProtoMember(8, IsRequired = true)]
    public int ORDER_GRID_COUNT { get; set; }

    //1
    [ProtoMember(9, IsRequired = true)]
    public float ORDER1_PERCENT { get; set; }

    //2
    [ProtoMember(10, IsRequired = true)]
    public float ORDER2_PERCENT { get; set; }

    //3
    [ProtoMember(11, IsRequired = true)]
    public float ORDER3_PERCENT { get; set; }

    //订单数
    [ProtoMember(12, IsRequired = true)]
    public int ORDER_COUNT { get; set; }

    //备注
    [ProtoMember(13, IsRequired = true)]
    public string COMMENT { get; set; }


}
