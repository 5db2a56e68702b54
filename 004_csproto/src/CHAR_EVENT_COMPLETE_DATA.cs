/*
 * Holds one event-completion row for protobuf-net: an item id and count to take away, an item id
 * and count to give, and a reputation change.
 */
using ProtoBuf;

/// <summary>
/// All the amounts are signed ints and nothing here checks their range, so whether a negative count
/// or reputation change is allowed rests with the consumer.
/// </summary>
[ProtoContract]
public class CHAR_EVENT_COMPLETE_DATA
{
    //ID
    [ProtoMember(1, IsRequired = true)]
    public int ID { get; set; }

    //名称
    [ProtoMember(2, IsRequired = true)]
    public string NAME { get; set; }

    //描述
    [ProtoMember(3, IsRequired = true)]
    public string DESCRIPTION { get; set; }

    //所需物品id
    [ProtoMember(4, IsRequired = true)]
    public int REDUCE_ITEM_ID { get; set; }

    //扣除物品数量
    [ProtoMember(5, IsRequired = true)]
    public int REDUCE_ITEM_COUNT { get; set; }

    //增加物品id
    [ProtoMember(6, IsRequired = true)]
    public int ADD_ITEM_ID { get; set; }

    //增加物品数量
    [ProtoMember(7, IsRequired = true)]
    public int ADD_ITEM_COUNT { get; set; }

    //完成旧街坊1声望
    [ProtoMember(8, IsRequired = true)]
    public int CHANGE_REPUTATION { get; set; }


}
