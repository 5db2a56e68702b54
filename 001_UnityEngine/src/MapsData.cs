/*
 * Keeps two lists of map records in the save data: maps the player designed and maps downloaded
 * into the cache. A downloaded map replaces any cached map with the same file name and map ID, and
 * the save is then written through the game saver. The designed list is changed in memory only,
 * and has lookup and removal helpers keyed by file name or by map ID.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 商店售卖数据
/// </summary>
public enum SellType
{
    Sold = -1,//已售
    NotSell = 0,//未售
    OnSell = 1,//售出
    NextSell = 2,//下次售卖
}

public enum UILevelCustomRankType
{
    MyCustomLevels = 0,
    HottestRank = 1,
    StoryLevel = 2,
    MatchLevel = 3,
}

/// <summary>
/// 检查地图设计的类型
/// </summary>
public enum CheckCustomLevelsType
{
    All = 0,// 全部地图
    MyCustomLevels = 1,// 仅仅检查自己设计的地图
}

/// <summary>
/// 地图文件的状态
/// </summary>
[System.Serializable]
public enum MapDataState
{
    NotUpload = 1,
    HadUpLoad = 2,
}

/// <summary>
/// 检查地图设计器保存的类型
/// </summary>
public enum MapEditorSaveState
{
    MapEditor_OK = 0,
    MapEditor_NotOK = 1,
}

[System.Serializable]
public class ObjMapsManager : ObjBase
{
    // 自己关卡的数据存储路径地址
    public List<ObjMap> MapsDesignedBySelf { get; set; }
    // 进入游戏后接受的数据存储路径地址
    public List<ObjMap> MapsCaches { get; set; }

    public ObjMapsManager()
    {
        MapsDesignedBySelf = new List<ObjMap>();
        MapsCaches = new List<ObjMap>();
    }

    #region 游戏下载数据
    // Cache中文件读写存储

    public void UpdateDownloadMaps(ObjMap map)
    {
        map.SetMapHadUpdateFile();
        // A cached map is matched on both file name and map ID, so an entry with the same file
        // name but another ID stays beside the new one.
        MapsCaches.RemoveAll(x => x.FileName == map.FileName && map.MapID == x.MapID);
        MapsCaches.Add(map);
        // Writes the whole save at once; the designed-map methods below do not write to disk
        // themselves.
        Singleton<GameSaver>.Instance.SaveToFile();
    }
    #endregion

    #region 游戏自己的数据目录

    // 游戏自己的关卡设计读写存储

    public void UpdateMapsDesignedBySelf(ObjMap map)
    {
        // Before storing, drops entries with no file name and entries whose designer is not the
        // current player, so the older entries kept all belong to this player.
        MapsDesignedBySelf.RemoveAll(x => string.IsNullOrEmpty(x.FileName) || x.DesignerID != Singleton<GameSaver>.Instance.Recoder.PlayerID);
        // Replaces an earlier save of the same file instead of adding a duplicate.
        MapsDesignedBySelf.RemoveAll(x => x.FileName == map.FileName);
        MapsDesignedBySelf.Add(map);
    }
    /// <summary>
    /// 根据文件名获取到对应的自己的设计数据
    /// </summary>
    /// <param name="fileName"></param>
    /// <returns></returns>
    public ObjMap FindMyCustomMapWithFileName(string fileName)
    {
        return MapsDesignedBySelf.Find(x => x.FileName == fileName);
    }

    /// <summary>
    /// 根据ID获取到对应的自己的设计数据
    /// </summary>
    /// <param name="mapId"></param>
    /// <returns></returns>
    public ObjMap FindMyCustomMapWithMapID(string mapId)
    {
        return MapsDesignedBySelf.Find(x => x.MapID == mapId);
    }


    /// <summary>
    /// 根据ID删除对应的自己的设计数据
    /// </summary>
    /// <param name="mapId"></param>
    /// <returns></returns>
    public bool RemoveMapWithID(string mapId)
    {
        if (string.IsNullOrEmpty(mapId))
            return false;

        ObjMap tmp = MapsDesignedBySelf.Find(x => x.MapID == mapId);
        if (tmp == null)
            return false;

        return MapsDesignedBySelf.Remove(tmp);
    }

    /// <summary>
    /// 根据文件名删除对应的自己的设计数据
    /// </summary>
    /// <param name="fileName"></param>
    /// <returns></returns>
    public bool RemoveMapWithFileName(string fileName)
    {
        if (string.IsNullOrEmpty(fileName))
            return false;

        ObjMap tmp = MapsDesignedBySelf.Find(x => x.FileName == fileName);
        if (tmp == null)
            return false;

        return MapsDesignedBySelf.Remove(tmp);
    }

    /// <summary>
    /// 清除MapID为空的自己的设计数据
    /// </summary>
    public void ClearNullFileNameMaps()
    {
        // Matches entries whose map ID is empty. They are gathered first and removed afterwards,
        // because removing from a List while a foreach walks it throws.
        List<ObjMap> tmp = MapsDesignedBySelf.FindAll(x => string.IsNullOrEmpty(x.MapID));

        foreach (ObjMap map in tmp)
            MapsDesignedBySelf.Remove(map);
    }

    #endregion

}
