/*
 * Describes one character event row for protobuf-net: an open and close level range, a trigger
 * type with an item id and count, the dialog to show, and for each of two options a count and the
 * next event id.
 */
using ProtoBuf;

/// <summary>
/// OPEN_LEVEL and CLOSE_LEVEL are independent ints with no check that the first is below the
/// second. The option pairs sit at tags 11 and 12 and at tags 13 and 14, and CHAR_DIALOG_ID is a
/// plain int not tied to any dialog table here.
/// </summary>
[ProtoContract]
public class CHAR_EVENT_DATA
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

    //消息标题ICON（对话显示一个小ICON
    [ProtoMember(4, IsRequired = true)]
    public int TITLE_ICON { get; set; }

    //开启游戏等级
    [ProtoMember(5, IsRequired = true)]
    public int OPEN_LEVEL { get; set; }

    //结束游戏等级
    [ProtoMember(6, IsRequired = true)]
    public int CLOSE_LEVEL { get; set; }

    //出现事件类型()
    [ProtoMember(7, IsRequired = true)]
    public int APPEAR_TYPE { get; set; }

    //触发根据（类型为物品的）物品ID
    [ProtoMember(8, IsRequired = true)]
    public int APPEAR_ITEM_ID { get; set; }

    //物品数量
    [ProtoMember(9, IsRequired = true)]
    public int APPEAR_ITEM_COUNT { get; set; }

    //对话ID
    [ProtoMember(10, IsRequired = true)]
    public int CHAR_DIALOG_ID { get; set; }

    //选项1次数
    [ProtoMember(11, IsRequired = true)]
    public int OPTION1_TIMES { get; set; }

    //选项1下个事件
    [ProtoMember(12, IsRequired = true)]
    public int OPTION1_NEXT_EVENT { get; set; }

    //选项2次数
    [ProtoMember(13, IsRequired = true)]
    public int OPTION2_TIMES { get; set; }

    //选项2下个事件
    [ProtoMember(14, IsRequired = true)]
    public int OPTION2_NEXT_EVENT { get; set; }


}
