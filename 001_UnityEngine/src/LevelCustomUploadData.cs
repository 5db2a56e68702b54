/*
 * Holds the working copy of a custom map's data during an editor test battle.
 */
using UnityEngine;

public class LevelCustomUploadData
{
    public MapDataInfo m_mapData;
}
