/*
 * Describes one building-type row as a protobuf-net contract, and every member is marked
 * IsRequired so protobuf-net writes it even when it holds its default value.
 */
using ProtoBuf;

/// <summary>
/// The seven LEVELn_ID slots use tag n+4, so LEVEL1_ID is tag 5 and LEVEL7_ID is tag 11; stored
/// data is matched by tag, so renumbering one moves old values onto the wrong property.
/// </summary>
[ProtoContract]
public class BUILDING_TYPE_ID_DATA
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

    //类型
    [ProtoMember(4, IsRequired = true)]
    public int TYPE { get; set; }

    //类型ID1
    [ProtoMember(5, IsRequired = true)]
    public int LEVEL1_ID { get; set; }

    //类型ID2
    [ProtoMember(6, IsRequired = true)]
    public int LEVEL2_ID { get; set; }

    //类型ID3
    [ProtoMember(7, IsRequired = true)]
    public int LEVEL3_ID { get; set; }

    //类型ID4
    [ProtoMember(8, IsRequired = true)]
    public int LEVEL4_ID { get; set; }

    //类型ID5
    [ProtoMember(9, IsRequired = true)]
    public int LEVEL5_ID { get; set; }

    //类型ID6
    [ProtoMember(10, IsRequired = true)]
    public int LEVEL6_ID { get; set; }

    //类型ID7
    [ProtoMember(11, IsRequired = true)]
    public int LEVEL7_ID { get; set; }

    //解锁说明
    [ProtoMember(12, IsRequired = true)]
    public string UNLOCK_TXT { get; set; }


}
