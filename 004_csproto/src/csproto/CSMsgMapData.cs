namespace csproto
{
    // The members typed with the puzzle map class (MapDataInfo, in MapDataInfo.cs): this file comes into
    // the build together with MapDataInfo.cs.

    public partial class CSReqUploadCustomLevel
    {
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"mapData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public MapDataInfo mapData { get; set; }
    }

    public partial class CSResEnterCustomLevel
    {
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"mapData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public MapDataInfo mapData { get; set; }
    }
}
