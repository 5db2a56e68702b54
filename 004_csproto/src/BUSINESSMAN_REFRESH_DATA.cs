/*
 * Holds one refresh row for protobuf-net: an id, two strings and an item id with a count, tags 1
 * to 5.
 */
using ProtoBuf;

[ProtoContract]
public class BUSINESSMAN_REFRESH_DATA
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

    //需求物品ID
    [ProtoMember(4, IsRequired = true)]
    public int NEED_ITEM_ID { get; set; }

    //需求数量
    [ProtoMember(5, IsRequired = true)]
    public int NEED_ITEM_COUNT { get; set; }


}
