/// <summary>
/// Holds one level row as eight protobuf-net members with tags 1 to 8, all marked required so each
/// is written even at its default. The members are strings apart from the int EXP and the string
/// array REWARD. Only REWARD adds logic beyond a backing field.
/// </summary>
[global::ProtoBuf.ProtoContract()]
public class ACHIEVEMENTS_LEVEL_DATA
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

    private int _EXP = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = true)]
    public int EXP
    {
      get {return _EXP;}
      set {_EXP = value;}
    }

    private string[] _REWARD;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true)]
    public string[] REWARD
    {
      get
      {
        // Substitutes and keeps an empty array, so a row built without rewards enumerates as zero
        // items instead of throwing on null.
        if (_REWARD == null) _REWARD = new string[0];
        return _REWARD;
      }
      set
      {
        // Null may be assigned; the next read turns it back into an empty array.
        _REWARD = value;
      }
    }

    private string _CERTIFICATE;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true)]
    public string CERTIFICATE
    {
      get {return _CERTIFICATE;}
      set {_CERTIFICATE = value;}
    }

    private string _ICON;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true)]
    public string ICON
    {
      get {return _ICON;}
      set {_ICON = value;}
    }

    private string _COMMENT;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true)]
    public string COMMENT
    {
      get {return _COMMENT;}
      set {_COMMENT = value;}
    }
}
