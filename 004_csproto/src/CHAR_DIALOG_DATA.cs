/*
 * Describes one dialog row for protobuf-net: text fields, a display type, a sound value, and up to
 * two options, each with its own text, completion event id and next dialog id.
 */
using ProtoBuf;

/// <summary>
/// Option 1 uses tags 7 to 9 and option 2 uses tags 11 to 13, with SHOW_OPTION2 at tag 10 between
/// them. SHOW_OPTION2 is an int rather than a bool, and the ids are plain ints, so what counts as
/// shown or as no next dialog is decided by the code that reads them.
/// </summary>
[ProtoContract]
public class CHAR_DIALOG_DATA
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

    //内容
    [ProtoMember(4, IsRequired = true)]
    public string CONTENT { get; set; }

    //出现形式
    [ProtoMember(5, IsRequired = true)]
    public int SHOW_TYPE { get; set; }

    //音效1-2                5 4 3 2 1
    [ProtoMember(6, IsRequired = true)]
    public int SOUND_COND { get; set; }

    //选项1文本
    [ProtoMember(7, IsRequired = true)]
    public string OPTION1 { get; set; }

    //选项1完成事件
    [ProtoMember(8, IsRequired = true)]
    public int EVENT_COMPLETE_ID_1 { get; set; }

    //选项下一个对话

    //来源对话选择结果
    [ProtoMember(9, IsRequired = true)]
    public int NEXT_DIALOG_ID_1 { get; set; }

    //是否显示选项2
    [ProtoMember(10, IsRequired = true)]
    public int SHOW_OPTION2 { get; set; }

    //选项2文本
    [ProtoMember(11, IsRequired = true)]
    public string OPTION2 { get; set; }

    //选项2完成事件
    [ProtoMember(12, IsRequired = true)]
    public int EVENT_COMPLETE_ID_2 { get; set; }

    //选项下一个对话
    //来源对话选择结果
    [ProtoMember(13, IsRequired = true)]
    public int NEXT_DIALOG_ID_2 { get; set; }


}
