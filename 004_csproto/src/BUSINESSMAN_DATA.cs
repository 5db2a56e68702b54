/*
 * Describes one businessman row for protobuf-net: scalar fields plus six array properties of float
 * or int. Each array property wraps a private field and returns a zero-length array in place of
 * null, so callers can read Length or loop without a null check. For instance, a row made with new
 * BUSINESSMAN_DATA() reports PRICE_PRCENT.Length as 0 rather than throwing. Tags 1 to 23 identify
 * the fields in serialized data, so renumbering one sends older data to the wrong member.
 */
using ProtoBuf;

[ProtoContract]
public class BUSINESSMAN_DATA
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

    //等级
    [ProtoMember(4, IsRequired = true)]
    public int LEVEL { get; set; }

    //需求物品ID
    [ProtoMember(5, IsRequired = true)]
    public int NEED_ITEM_ID { get; set; }

    //需求数量
    [ProtoMember(6, IsRequired = true)]
    public int NEED_ITEM_COUNT { get; set; }

    //大单提高物品
    [ProtoMember(7, IsRequired = true)]
    public float BIG_ORDER_PERCENT { get; set; }

    //大单不变物品
    [ProtoMember(8, IsRequired = true)]
    public float BIG_ORDER_MATERIAL_COUNT { get; set; }

    /// <summary>
    /// Backing store for UPGENCY_ORDER_PRICE; it stays null until the setter runs or the getter
    /// fills it.
    /// </summary>
    private float[] _UPGENCY_ORDER_PRICE;

    //加急单报价
    [ProtoMember(9, IsRequired = true)]
    public float[] UPGENCY_ORDER_PRICE
    {
        get
        {
            // A null here, whether never set or set to null, is replaced by a new empty array that
            // is kept, so repeated reads return the same instance.
            if (_UPGENCY_ORDER_PRICE == null)
            {
                _UPGENCY_ORDER_PRICE = new float[0];
            }

            return _UPGENCY_ORDER_PRICE;

        }
        set
        {
            // Null is accepted; the getter swaps in an empty array on the next read.
            _UPGENCY_ORDER_PRICE = value;
        }
    }

    /// <summary>
    /// Backing store for MATERIALS_ID; this array and the two MATERIALS_UP arrays are held
    /// separately, and nothing in this class ties their lengths together.
    /// </summary>
    private int[] _MATERIALS_ID;

    //原材料主索引
    [ProtoMember(10, IsRequired = true)]
    public int[] MATERIALS_ID
    {
        get
        {
            // Same lazy empty-array substitution as UPGENCY_ORDER_PRICE.
            if (_MATERIALS_ID == null)
            {
                _MATERIALS_ID = new int[0];
            }

            return _MATERIALS_ID;

        }
        set
        {
            // The caller's array reference is stored as is, so later changes made through that
            // reference show through this property.
            _MATERIALS_ID = value;
        }
    }

    /// <summary>
    /// Backing store for MATERIALS_UP_PERCENT, null until set or first read.
    /// </summary>
    private float[] _MATERIALS_UP_PERCENT;

    //原材料提高总量
    [ProtoMember(11, IsRequired = true)]
    public float[] MATERIALS_UP_PERCENT
    {
        get
        {
            if (_MATERIALS_UP_PERCENT == null)
            {
                _MATERIALS_UP_PERCENT = new float[0];
            }

            return _MATERIALS_UP_PERCENT;

        }
        set
        {
            _MATERIALS_UP_PERCENT = value;
        }
    }

    /// <summary>
    /// Backing store for MATERIALS_UP_PRICE, null until set or first read.
    /// </summary>
    private float[] _MATERIALS_UP_PRICE;

    //原材料提高加价
    [ProtoMember(12, IsRequired = true)]
    public float[] MATERIALS_UP_PRICE
    {
        get
        {
            if (_MATERIALS_UP_PRICE == null)
            {
                _MATERIALS_UP_PRICE = new float[0];
            }

            return _MATERIALS_UP_PRICE;

        }
        set
        {
            _MATERIALS_UP_PRICE = value;
        }
    }

    /// <summary>
    /// Backing store for PRICE_PRCENT, null until set or first read.
    /// </summary>
    private float[] _PRICE_PRCENT;

    //报价
    [ProtoMember(13, IsRequired = true)]
    public float[] PRICE_PRCENT
    {
        get
        {
            if (_PRICE_PRCENT == null)
            {
                _PRICE_PRCENT = new float[0];
            }

            return _PRICE_PRCENT;

        }
        set
        {
            _PRICE_PRCENT = value;
        }
    }

    /// <summary>
    /// Backing store for BASE_PRCENT; it is separate from _BASE_COUNT_PRCENT, and each is filled on
    /// its own.
    /// </summary>
    private float[] _BASE_PRCENT;

    //客户进门概率
    [ProtoMember(14, IsRequired = true)]
    public float[] BASE_PRCENT
    {
        get
        {
            if (_BASE_PRCENT == null)
            {
                _BASE_PRCENT = new float[0];
            }

            return _BASE_PRCENT;

        }
        set
        {
            _BASE_PRCENT = value;
        }
    }

    /// <summary>
    /// Backing store for BASE_COUNT_PRCENT, null until set or first read.
    /// </summary>
    private float[] _BASE_COUNT_PRCENT;

    //客户进门概率
    [ProtoMember(15, IsRequired = true)]
    public float[] BASE_COUNT_PRCENT
    {
        get
        {
            if (_BASE_COUNT_PRCENT == null)
            {
                _BASE_COUNT_PRCENT = new float[0];
            }

            return _BASE_COUNT_PRCENT;

        }
        set
        {
            _BASE_COUNT_PRCENT = value;
        }
    }

    //升级函数1
    [ProtoMember(16, IsRequired = true)]
    public string UPGRADE_TEXT_1 { get; set; }

    //升级函数2
    [ProtoMember(17, IsRequired = true)]
    public string UPGRADE_TEXT_2 { get; set; }

    //升级函数3
    [ProtoMember(18, IsRequired = true)]
    public string UPGRADE_TEXT_3 { get; set; }

    //升级函数4
    [ProtoMember(19, IsRequired = true)]
    public string UPGRADE_TEXT_4 { get; set; }

    //图集
    [ProtoMember(20, IsRequired = true)]
    public string ATLAS { get; set; }

    //图标
    [ProtoMember(21, IsRequired = true)]
    public string ICON { get; set; }

    //房子租金提高比例
    [ProtoMember(22, IsRequired = true)]
    public float HOUSE_MONEY_UP { get; set; }

    //报价页面统计的背景颜色
    [ProtoMember(23, IsRequired = true)]
    public string BG_COLOR { get; set; }


}
