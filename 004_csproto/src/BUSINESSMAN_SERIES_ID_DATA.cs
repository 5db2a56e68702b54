/*
 * Describes one businessman series row for protobuf-net: ID, NAME and DESCRIPTION, thirty int
 * slots LEVEL1_ID through LEVEL30_ID, then LOCK_DESC and LOCK_TIPS. All 35 members carry
 * IsRequired, so protobuf-net writes each one even when it holds 0 or its default. The slots are
 * separate properties rather than an array, so a series always has exactly thirty positions and
 * code reaching them by index has to pick the property by name.
 */
using ProtoBuf;

/// <summary>
/// Tags follow slot order: LEVELn_ID has tag n+3, so LEVEL1_ID is 4 and LEVEL30_ID is 33, and the
/// two lock strings take 34 and 35. Stored data is matched by tag and not by name, so inserting a
/// slot in the middle would move every later field onto the wrong property when older data is read;
/// a new member needs the next free tag, 36.
/// </summary>
[ProtoContract]
public class BUSINESSMAN_SERIES_ID_DATA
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

    //类型ID1
    [ProtoMember(4, IsRequired = true)]
    public int LEVEL1_ID { get; set; }

    //类型ID2
    [ProtoMember(5, IsRequired = true)]
    public int LEVEL2_ID { get; set; }

    //类型ID3
    [ProtoMember(6, IsRequired = true)]
    public int LEVEL3_ID { get; set; }

    //类型ID4
    [ProtoMember(7, IsRequired = true)]
    public int LEVEL4_ID { get; set; }

    //类型ID5
    [ProtoMember(8, IsRequired = true)]
    public int LEVEL5_ID { get; set; }

    //类型ID6
    [ProtoMember(9, IsRequired = true)]
    public int LEVEL6_ID { get; set; }

    //类型ID7
    [ProtoMember(10, IsRequired = true)]
    public int LEVEL7_ID { get; set; }

    //类型ID8
    [ProtoMember(11, IsRequired = true)]
    public int LEVEL8_ID { get; set; }

    //类型ID9
    [ProtoMember(12, IsRequired = true)]
    public int LEVEL9_ID { get; set; }

    //类型ID10
    [ProtoMember(13, IsRequired = true)]
    public int LEVEL10_ID { get; set; }

    //类型ID11
    [ProtoMember(14, IsRequired = true)]
    public int LEVEL11_ID { get; set; }

    //类型ID12
    [ProtoMember(15, IsRequired = true)]
    public int LEVEL12_ID { get; set; }

    //类型ID13
    [ProtoMember(16, IsRequired = true)]
    public int LEVEL13_ID { get; set; }

    //类型ID14
    [ProtoMember(17, IsRequired = true)]
    public int LEVEL14_ID { get; set; }

    //类型ID15
    [ProtoMember(18, IsRequired = true)]
    public int LEVEL15_ID { get; set; }

    //类型ID16
    [ProtoMember(19, IsRequired = true)]
    public int LEVEL16_ID { get; set; }

    //类型ID17
    [ProtoMember(20, IsRequired = true)]
    public int LEVEL17_ID { get; set; }

    //类型ID18
    [ProtoMember(21, IsRequired = true)]
    public int LEVEL18_ID { get; set; }

    //类型ID19
    [ProtoMember(22, IsRequired = true)]
    public int LEVEL19_ID { get; set; }

    //类型ID20
    [ProtoMember(23, IsRequired = true)]
    public int LEVEL20_ID { get; set; }

    //类型ID21
    [ProtoMember(24, IsRequired = true)]
    public int LEVEL21_ID { get; set; }

    //类型ID22
    [ProtoMember(25, IsRequired = true)]
    public int LEVEL22_ID { get; set; }

    //类型ID23
    [ProtoMember(26, IsRequired = true)]
    public int LEVEL23_ID { get; set; }

    //类型ID24
    [ProtoMember(27, IsRequired = true)]
    public int LEVEL24_ID { get; set; }

    //类型ID25
    [ProtoMember(28, IsRequired = true)]
    public int LEVEL25_ID { get; set; }

    //类型ID26
    [ProtoMember(29, IsRequired = true)]
    public int LEVEL26_ID { get; set; }

    //类型ID27
    [ProtoMember(30, IsRequired = true)]
    public int LEVEL27_ID { get; set; }

    //类型ID28
    [ProtoMember(31, IsRequired = true)]
    public int LEVEL28_ID { get; set; }

    //类型ID29
    [ProtoMember(32, IsRequired = true)]
    public int LEVEL29_ID { get; set; }

    //类型ID30
    [ProtoMember(33, IsRequired = true)]
    public int LEVEL30_ID { get; set; }

    //解锁说明
    [ProtoMember(34, IsRequired = true)]
    public string LOCK_DESC { get; set; }

    //解锁提示
    [ProtoMember(35, IsRequired = true)]
    public string LOCK_TIPS { get; set; }


}
