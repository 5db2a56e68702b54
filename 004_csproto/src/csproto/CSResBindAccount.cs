/*
 * Protobuf response CSResBindAccount carrying one required unsigned Result code, with unknown
 * fields preserved in a lazily created extension object.
 */
#pragma warning disable CS1591, CS0612, CS3021
namespace csproto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSResBindAccount")]
  public partial class CSResBindAccount : global::ProtoBuf.IExtensible
  {
    private uint _Result;

    /// <summary>
    /// TwosComplement encodes the uint as a plain varint; being required with no default, Result is
    /// written even when it is 0.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"Result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint Result
    {
      get { return _Result; }
      set { _Result = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

}

#pragma warning restore CS1591, CS0612, CS3021
