/*
 * Describes one combination quality row for protobuf-net: an int array of item counts and the
 * resulting QUALITY, with the array never returned as null.
 */
using ProtoBuf;

[ProtoContract]
public class COMBINATION_QUALITY_DATA
{
    /// <summary>
    /// Backing store for COUNT; it is declared before ID, but tag order comes from ProtoMember, not
    /// from where fields are declared.
    /// </summary>
    private int[] _COUNT;

    //ID
    [ProtoMember(1, IsRequired = true)]
    public int ID { get; set; }

    //名称
    [ProtoMember(2, IsRequired = true)]
    public string NAME { get; set; }

    //描述
    [ProtoMember(3, IsRequired = true)]
    public string DESCRIPTION { get; set; }

    //核定品质需求的物品数量
    [ProtoMember(4, IsRequired = true)]
    public int[] COUNT
    {
        get
        {
            // A null field, whether never set or set to null, becomes a new empty array that is
            // kept, so repeated reads return the same instance.
            if (_COUNT == null)
            {
                _COUNT = new int[0];
            }

            return _COUNT;

        }
        // The assigned array is stored by reference without copying, and a null assignment is
        // turned into an empty array on the next read.
        set
        {
            _COUNT = value;
        }
    }

    //成品品质
    [ProtoMember(5, IsRequired = true)]
    public int QUALITY { get; set; }

    //备注
    [ProtoMember(6, IsRequired = true)]
    public string COMMENT { get; set; }


}
