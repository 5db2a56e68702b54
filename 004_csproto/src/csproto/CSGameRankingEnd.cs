/*
 * Protobuf message CSGameRankingEnd with no fields in this part; unknown incoming fields survive
 * in an extension object allocated only when first needed.
 */
#pragma warning disable CS1591, CS0612, CS3021
namespace csproto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGameRankingEnd")]
  public partial class CSGameRankingEnd : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

}

#pragma warning restore CS1591, CS0612, CS3021
