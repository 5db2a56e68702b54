/*
 * Carries three int values, isFirstComing, startGameTimeStamp and exitGameTimeStamp, as optional
 * protobuf fields, with unknown fields kept in a lazily created extension object.
 */
#pragma warning disable CS1591, CS0612, CS3021
namespace csproto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGameTime")]
  public partial class CSGameTime : global::ProtoBuf.IExtensible
  {
    private int _isFirstComing = default(int);

    /// <summary>
    /// Optional with DefaultValue 0, so protobuf-net skips the field when it equals 0 and a reader
    /// that finds it absent gets 0; a sent zero and an unsent field look the same.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"isFirstComing", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int isFirstComing
    {
      get { return _isFirstComing; }
      set { _isFirstComing = value; }
    }

    private int _startGameTimeStamp = default(int);

    /// <summary>
    /// TwosComplement writes a plain varint: small non-negative values take few bytes, while any
    /// negative int takes ten.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"startGameTimeStamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int startGameTimeStamp
    {
      get { return _startGameTimeStamp; }
      set { _startGameTimeStamp = value; }
    }

    private int _exitGameTimeStamp = default(int);

    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"exitGameTimeStamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int exitGameTimeStamp
    {
      get { return _exitGameTimeStamp; }
      set { _exitGameTimeStamp = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

}

#pragma warning restore CS1591, CS0612, CS3021
