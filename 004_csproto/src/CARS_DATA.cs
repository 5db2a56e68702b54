/*
 * Holds one car row for protobuf-net: id, name, description, an int SPEED, a PREFAB string and a
 * comment.
 */
using ProtoBuf;

/// <summary>
/// SPEED is an int, so any fractional speed has to be scaled before it is stored here.
/// </summary>
[ProtoContract]
public class CARS_DATA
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

    //速度
    [ProtoMember(4, IsRequired = true)]
    public int SPEED { get; set; }

    //预制
    [ProtoMember(5, IsRequired = true)]
    public string PREFAB { get; set; }

    //备注
    [ProtoMember(6, IsRequired = true)]
    public string COMMENT { get; set; }


}
