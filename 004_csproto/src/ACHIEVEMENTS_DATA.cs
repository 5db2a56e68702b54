/// <summary>
/// Holds one achievement row as nine protobuf-net members with tags 1 to 9, each marked required so
/// the serializer writes it even when it holds its default value, such as an ID of 0. Every
/// property only reads and writes its backing field, except PROGRESS, which never returns null.
/// ACHIEVEMENTS stores these rows in its Para dictionary.
/// </summary>
[global::ProtoBuf.ProtoContract()]
public class ACHIEVEMENTS_DATA
{
    private int _ID = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
    public int ID
    {
      get {return _ID;}
      set {_ID = value;}
    }
        
    private string _NAME;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
    public string NAME
    {
      get {return _NAME;}
      set {_NAME = value;}
    }

    private string _DESCRIPTION;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
    public string DESCRIPTION
    {
      get {return _DESCRIPTION;}
      set {_DESCRIPTION = value;}
    }

    private int _TYPE = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = true)]
    public int TYPE
    {
      get {return _TYPE;}
      set {_TYPE = value;}
    }

    private int _CONDITIONS = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = true)]
    public int CONDITIONS
    {
      get {return _CONDITIONS;}
      set {_CONDITIONS = value;}
    }

    private int[] _PROGRESS;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true)]
    public int[] PROGRESS
    {
      get
      {
        // Replaces a null array with an empty one and keeps it, so callers and the serializer can
        // enumerate PROGRESS without a null check; after the first read the field is no longer
        // null even if nothing was ever assigned.
        if (_PROGRESS == null) _PROGRESS = new int[0];
        return _PROGRESS;
      }
      set
      {
        // Null may still be assigned here; the next read turns it back into a stored empty array.
        _PROGRESS = value;
      }
    }

    private int _REWARD = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = true)]
    public int REWARD
    {
      get {return _REWARD;}
      set {_REWARD = value;}
    }

    private int _REWARD_COUNT = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = true)]
    public int REWARD_COUNT
    {
      get {return _REWARD_COUNT;}
      set {_REWARD_COUNT = value;}
    }

    private string _COMMENT;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true)]
    public string COMMENT
    {
      get {return _COMMENT;}
      set {_COMMENT = value;}
    }
}
