/// <summary>
/// Keys achievement rows by integer id for protobuf-net; AddItem casts each object to
/// ACHIEVEMENTS_DATA, throwing InvalidCastException on another type.
/// </summary>
[global::ProtoBuf.ProtoContract()]
public class ACHIEVEMENTS
{
    [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
    public System.Collections.Generic.Dictionary<int, ACHIEVEMENTS_DATA> Para
            = new System.Collections.Generic.Dictionary<int, ACHIEVEMENTS_DATA>();

    public void AddItem(int id, object item)
    {
      Para.Add(id, (ACHIEVEMENTS_DATA)item);
    }
}
