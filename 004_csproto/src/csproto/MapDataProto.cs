/*
 * Protobuf-net enums for response outcomes: a general result, the result of receiving a character,
 * of a charge and for a player name, plus a set of integer subtypes. Each ProtoEnum attribute pins
 * a member's wire name and value, so the numbers, not the C# names, are what crosses the wire.
 */
using ProtoBuf;

namespace csproto
{
    /// <summary>
    /// 响应结果
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"Result")]
    public enum Result
    {
        [global::ProtoBuf.ProtoEnum(Name = @"Fail", Value = 0)]
        Fail = 0,
        /// <summary>
        /// The extra members share value 1 with Success, so they serialize and compare as Success,
        /// and Enum.ToString on that value may return any of these names.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"Success", Value = 1)]
        Success = 1,
        // The spellings of Success that callers use.
        SUCC = 1, SUCCESS = 1, Succeed = 1, RESULT_SUCCEED = 1, Hucs_SUCCESS = 1, _SUCCESS = 1
    }

    /// <summary>
    /// 领取角色的结果
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ReceiveResult")]
    public enum ReceiveResult
    {
        [global::ProtoBuf.ProtoEnum(Name = @"NO_CHAR", Value = 0)]
        NO_CHAR = 0,
        [global::ProtoBuf.ProtoEnum(Name = @"RRECEIVE_SUCCESS", Value = 1)]
        RRECEIVE_SUCCESS = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"NO_REWARDS", Value = 2)]
        NO_REWARDS = 2
    }

    /// <summary>
    /// 充值的结果
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ChargeResult")]
    public enum ChargeResult
    {
        [global::ProtoBuf.ProtoEnum(Name = @"Error", Value = 0)]
        Error = 0,
        /// <summary>
        /// Value 1 is shared with CHARGE_RESULT_FINISH below, so both names test equal on a charge
        /// reply of 1.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"Vaild", Value = 1)]
        Vaild = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"Illegal", Value = 2)]
        Illegal = 2,
        [global::ProtoBuf.ProtoEnum(Name = @"NO_SHOP_ITEM", Value = 3)]
        NO_SHOP_ITEM = 3,
        // The spelling of Vaild (a charge that went through) that UIShopDiamondDetail uses.
        CHARGE_RESULT_FINISH = 1
    }
   
    [global::ProtoBuf.ProtoContract(Name = @"PlayerNameResult")]
    public enum PlayerNameResult
    {

        [global::ProtoBuf.ProtoEnum(Name = @"FAIL", Value = 0)]
        FAIL = 0,
        [global::ProtoBuf.ProtoEnum(Name = @"SUCCESS", Value = 1)]
        SUCCESS = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"EXIST", Value = 2)]
        EXIST = 2
    }
    [global::ProtoBuf.ProtoContract(Name = @"SubType")]
    public enum SubType
    {
        /// <summary>
        /// Numbering starts at 1, so default(SubType), which is 0, matches no named member.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"NONE", Value = 1)]
        NONE = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"UINT16", Value = 2)]
        UINT16 = 2,
        [global::ProtoBuf.ProtoEnum(Name = @"INT16", Value = 3)]
        INT16 = 3,
        [global::ProtoBuf.ProtoEnum(Name = @"UINT8", Value = 4)]
        UINT8 = 4,
        [global::ProtoBuf.ProtoEnum(Name = @"INT8", Value = 5)]
        INT8 = 5
    }

}
