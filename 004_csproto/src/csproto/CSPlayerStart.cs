#pragma warning disable CS1591, CS0612, CS3021
namespace csproto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSPlayerStart")]
  public partial class CSPlayerStart : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A message with no fields of its own: only its type marks the start. Unknown incoming fields
    /// are kept here.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

}

#pragma warning restore CS1591, CS0612, CS3021
