using UnityEngine;

/// <summary>
/// Holds the working copy of the map being test-played in the editor.
/// </summary>
public class LevelCustomUploadData
{
    public MapData m_mapData;
}
