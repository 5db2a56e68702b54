/*
 * A protobuf-net enum of buy outcomes whose members start at 1, so default(EBuyRes), which is 0,
 * names no member.
 */
using ProtoBuf;


namespace csproto
{
    #region 枚举类

    [ProtoContract(Name = "EBuyRes")]
    public enum EBuyRes
    {
        [ProtoEnum(Name = "Success", Value = 1)]
        Success = 1,

        [ProtoEnum(Name = "NotOpen", Value = 2)]
        NotOpen = 2,

        [ProtoEnum(Name = "NotEnoughResources", Value = 3)]
        NotEnoughResources = 3,

    }
    #endregion



}
