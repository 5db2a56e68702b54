/// <summary>
/// Keys level rows by integer id for protobuf-net; AddItem casts each object and throws
/// ArgumentException when the id already exists.
/// </summary>
[global::ProtoBuf.ProtoContract()]
public class ACHIEVEMENTS_LEVEL
{
    [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
    public System.Collections.Generic.Dictionary<int, ACHIEVEMENTS_LEVEL_DATA> Para
            = new System.Collections.Generic.Dictionary<int, ACHIEVEMENTS_LEVEL_DATA>();

    public void AddItem(int id, object item)
    {
      Para.Add(id, (ACHIEVEMENTS_LEVEL_DATA)item);
    }
}
