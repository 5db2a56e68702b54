using System;

/// <summary>
/// The code-puzzle version keeps its player-made maps under the same name: one custom level's record (its file,
/// its id on the server, designer, stars, upload state and the figures the hall shows).
/// </summary>
public partial class ObjMap
{
    public string FileName { get; set; }
    /// <summary>
    /// The map's id on the server; empty until it is uploaded.
    /// </summary>
    public string MapID { get; set; }
    public string MapName { get; set; }
    /// <summary>
    /// The player id of the map's designer (-999 for the main-line levels).
    /// </summary>
    public int DesignerID { get; set; }
    public string DesignerName { get; set; }
    public int Stars { get; set; }
    public MapDataState State { get; set; }
    public uint Complexity { get; set; }
    public uint LikeNum { get; set; }
    public int Rank { get; set; }
    public int MapLevel { get; set; }
    public int MatchType { get; set; }
    public int RunTimes { get; set; }
    public float FailRatio { get; set; }
    public int Income { get; set; }
    public bool Redesign { get; set; }
    /// <summary>
    /// Only a map passed with three stars since its last edit may be uploaded.
    /// </summary>
    public bool CanUpload { get; set; }
    /// <summary>
    /// Set when a downloaded map's file has been stored again.
    /// </summary>
    public bool HadUpdateFile { get; private set; }

    public bool IsUploaded
    {
        get { return State == MapDataState.HadUpLoad; }
    }

    public ObjMap()
    {
        MapID = string.Empty;
        State = MapDataState.NotUpload;
    }

    /// <summary>
    /// A map as the server reports it.
    /// </summary>
    public ObjMap(csproto.CSCustomLevelInfo info) : this()
    {
        Complexity = info.complexity;
        // puzzle: the map's figures in the hall; its name comes as it was uploaded (Base64 of UTF-8)
        MapID = info.mapID ?? string.Empty;
        MapName = string.IsNullOrEmpty(info.mapName) ? string.Empty : System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(info.mapName));
        FileName = info.fileName;
        DesignerID = info.designerID;
        DesignerName = info.designerName;
        LikeNum = info.likeCount;
        Rank = info.rank;
        MapLevel = info.mapLevel;
        MatchType = info.matchType;
        RunTimes = info.runTimes;
        FailRatio = info.failRatio;
        Income = info.income;
        Redesign = info.redesign;
        Stars = info.stars;
    }

    public void SetMapCanUpload(bool canUpload)
    {
        CanUpload = canUpload;
    }

    public void SetMapUploaded()
    {
        State = MapDataState.HadUpLoad;
    }

    public void SetMapHadUpdateFile()
    {
        HadUpdateFile = true;
    }
}
