/*
 * Defines the protobuf request CSReqBindAccount with three required strings, NewU8ID, NewU8Name
 * and AccessToken, plus an optional Extension string; unknown fields go to a lazily created
 * extension object.
 */
#pragma warning disable CS1591, CS0612, CS3021
namespace csproto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSReqBindAccount")]
  public partial class CSReqBindAccount : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Required strings have no default and stay null until assigned or deserialized.
    /// </summary>
    private string _NewU8ID;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"NewU8ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string NewU8ID
    {
      get { return _NewU8ID; }
      set { _NewU8ID = value; }
    }

    private string _NewU8Name;

    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"NewU8Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string NewU8Name
    {
      get { return _NewU8Name; }
      set { _NewU8Name = value; }
    }

    private string _AccessToken;

    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name=@"AccessToken", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string AccessToken
    {
      get { return _AccessToken; }
      set { _AccessToken = value; }
    }

    /// <summary>
    /// Extension starts as the empty string, matching its DefaultValue, so protobuf-net omits it on
    /// write while it is empty and readers see the empty string when it is absent.
    /// </summary>
    private string _Extension = "";

    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"Extension", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Extension
    {
      get { return _Extension; }
      set { _Extension = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

}

#pragma warning restore CS1591, CS0612, CS3021
