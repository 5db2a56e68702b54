/*
 * Static helpers for the map editor. They resolve tile and behavior IDs against the config tables
 * (DICT_TILE_PREFAB first, then DICT_TILE_BEHAVIOR_PREFAB) into icons and prefabs. They render
 * preview textures through clones of a CameraProjetionItem placed under one shared parent, and
 * fill a BattleMapController's success conditions from counts taken off the map. They also load,
 * cache and delete level screenshot textures. The preview clones share m_curIndex, which
 * ClearCamProject resets along with the parent's children, while screenshots share the
 * m_loadedIcons cache keyed by capture name, and base64 captures are also written to disk and
 * queued until DeleteDownloadCaptures removes them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using System.IO;
using System.Collections;
using TelmeDex;

public class MapEditorTools
{
    public static int m_startPoint;//开始点

    public static int m_endPoint;//结束点

    /// <summary>
    /// Screenshot textures keyed by capture name; it stays null until UpdateLoadedIcons first
    /// stores one, and ClearAllLoadedIcon destroys the textures and sets it back to null.
    /// </summary>
    private static Dictionary<string, Texture2D> m_loadedIcons = null;

    /// <summary>
    /// Paths of capture files written by LoadIconInBase64 and waiting for DeleteDownloadCaptures;
    /// created on first use.
    /// </summary>
    private static Queue<string> m_downloadCaptures = null;

    #region 资源加载

    /// <summary>
    /// Uses the tile table's ICON path when the ID is there, otherwise the behavior table's
    /// ICON_MAPEDITOR path; an ID in neither table logs an error and returns null. A table hit
    /// whose path fails to load returns null without trying the other table.
    /// </summary>
    public static Texture LoadTileIconTexture(int prefabID)
    {
        TILE_PREFAB_DATA prefabData;
        if (DICT_TILE_PREFAB.Para.TryGetValue(prefabID, out prefabData))
        {
            return LoadTileIconTexture(prefabData.ICON);
        }
        TILE_BEHAVIOR_PREFAB_DATA behaviorPrefabData;
        if (DICT_TILE_BEHAVIOR_PREFAB.Para.TryGetValue(prefabID, out behaviorPrefabData))
        {
            return LoadTileIconTexture(behaviorPrefabData.ICON_MAPEDITOR);
        }
        Debugger.LogError("[kora]通过id获取贴图失败:{0}",prefabID);
        return null;

    }

    public static Texture LoadTileIconTexture(string path)
    {
        return ResLoader.Load<Texture>(path);
    }

    /// <summary>
    /// 判断是否是路块
    /// </summary>
    /// <param name="prefabID"></param>
    /// <returns></returns>
    public static bool CheckIsRoad(int prefabID)
    {
        // True only for an ID in the tile table whose TYPE is NormalPath; behavior IDs and unknown
        // IDs give false.
        TILE_PREFAB_DATA prefabData;
        if (DICT_TILE_PREFAB.Para.TryGetValue(prefabID, out prefabData))
        {
            if (prefabData.TYPE == (int)TileType.NormalPath)
            {
                return true;
            }
            return false;
        }
        return false;
    }

    /// <summary>
    /// 判断是否是装饰品
    /// </summary>
    /// <param name="prefabID"></param>
    /// <returns></returns>
    public static bool CheckIsDecoration(int prefabID)
    {
        // An ID not found in the tile table is reported as a decoration; a listed tile counts only
        // when its TYPE is Decoration.
        TILE_PREFAB_DATA prefabData;
        if (DICT_TILE_PREFAB.Para.TryGetValue(prefabID, out prefabData))
        {
            // a decoration tile is one (the battle's TilePrefabDataLoader.IsDecorationTile reads TYPE alike); was the other way round
            if (prefabData.TYPE == (int)TileType.Decoration)
            {
                return true;
            }
            return false;
        }
        return true;
        
    }
    #endregion

    #region scene

    public static string GetSceneName(int sceneID)
    {
        // An unknown scene ID gives an empty string rather than null.
        SCENES_DATA scenedata;
        if(!DICT_SCENES.Para.TryGetValue(sceneID,out scenedata))
        {
            return string.Empty;
        }
        return scenedata.NAME;
    }

    /// <summary>
    /// Returns the table row, or the type's default value when the ID is unknown, since TryGetValue
    /// clears the out value on a miss.
    /// </summary>
    public static SCENES_DATA GetSceneData(int sceneID)
    {
        SCENES_DATA scenedata;
        DICT_SCENES.Para.TryGetValue(sceneID, out scenedata);
        return scenedata;
    }
    #endregion

    #region game object

    private static Transform m_cameraProjectionParent;
    /// <summary>
    /// Created on first read as a new GameObject at local position (1000, 0, 0). Once Unity
    /// destroys that object the null check passes again and a fresh one is made. The setter may
    /// replace it, and assigning null makes the next read create a new one.
    /// </summary>
    public static Transform CameraProjectionParent
    {
        get
        {
            if (m_cameraProjectionParent == null)
            {
                m_cameraProjectionParent = (new GameObject("SGItemParent")).transform;
                m_cameraProjectionParent.localPosition = new Vector3(1000, 0, 0);
            }
            return m_cameraProjectionParent;
        }
        set { m_cameraProjectionParent = value; }
    }
    
    /// <summary>
    /// Number of previews made since the last ClearCamProject; it sets each clone's x offset and is
    /// passed to GetRendererTexture as the slot index.
    /// </summary>
    private static int m_curIndex = 0;

    /// <summary>
    /// 创建相机
    /// </summary>
    /// <returns></returns>
    public static RenderTexture CreateUITexture(CameraProjetionItem copy,int prefabID)
    {
        //创建item
        GameObject sgItem = CreateGameObject(prefabID);
        // The model's first Renderer gets a white tint when its shader has _Color; reading
        // render.material gives that renderer its own material instance, so the shared prefab
        // material is left untouched.
        if(sgItem!=null)
        {
            Renderer render = sgItem.GetComponentInChildren<Renderer>();
            if (render != null)
            {
                Material mat = render.material;
                if (mat.HasProperty("_Color"))
                {
                    mat.color = Color.white;
                }
            }
        }
        // The template's point is emptied before cloning; the clone is then parented under
        // CameraProjectionParent and activated. sgItem may be null for an unknown ID and is still
        // handed on.
        NGUITools.DestroyChildren(copy.m_objPoint);
        CameraProjetionItem item = GameObject.Instantiate(copy);
        item.transform.SetParent(CameraProjectionParent);
        item.gameObject.SetActive(true);
        // Clones sit 5 units apart along x relative to the shared parent: the fourth preview after
        // a clear has m_curIndex 3 and local x 15.
        Vector3 pos = new Vector3(5 * m_curIndex, 0, 0);
        item.transform.localPosition = pos;
        RenderTexture texture = item.GetRendererTexture(m_curIndex, sgItem);
        m_curIndex++;
        return texture;
    }

    /// <summary>
    /// Instantiates the asset found by CreatePrefab; returns null when no asset was found.
    /// </summary>
    public static GameObject CreateGameObject(int prefabID)
    {
       
        GameObject obj = CreatePrefab(prefabID);
        if (obj != null)
        {
            return GameObject.Instantiate(obj) as GameObject;
        }
        return null;
    }

    /// <summary>
    /// Returns the loaded prefab asset itself, not an instance. It tries the tile table's
    /// PREFAB_PATH first, then the behavior table's PREFAB if that ID is missing or the asset fails
    /// to load, and otherwise returns null.
    /// </summary>
    public static GameObject CreatePrefab(int prefabID)
    {
        TILE_PREFAB_DATA prefabData;
        if (DICT_TILE_PREFAB.Para.TryGetValue(prefabID, out prefabData))
        {
            GameObject path = ResLoader.Load<GameObject>(prefabData.PREFAB_PATH);
            if (path != null)
            {
                return path;
            }
        }
        TILE_BEHAVIOR_PREFAB_DATA behaviorPrefabData;
        if (DICT_TILE_BEHAVIOR_PREFAB.Para.TryGetValue(prefabID, out behaviorPrefabData))
        {
            GameObject path = ResLoader.Load<GameObject>(behaviorPrefabData.PREFAB);
            if (path != null)
            {
                return path;
            }
        }
        
        return null;
    }

    /// <summary>
    /// Destroys every preview clone under the shared parent (creating the parent if absent) and
    /// restarts numbering, so the next CreateUITexture uses index 0 at x 0.
    /// </summary>
    public static void ClearCamProject()
    {
        NGUITools.DestroyChildren(MapEditorTools.CameraProjectionParent);
        MapEditorTools.m_curIndex = 0;
    }
    #endregion

    #region SuccessCondition

    /// <summary>
    /// Builds one SuccessCondition for each SuccessConditionType except None, keeps those with a
    /// positive count and assigns the list to bmc, replacing any earlier list.
    /// </summary>
    public static void SetAllSuccessCondition(BattleMapController bmc)
    {
        var list = new List<SuccessCondition>();
        //获取从地图上读取出的数据(percentage)
        Dictionary<SuccessConditionType, int> dicDatas = GetSuccessConditionData(bmc);
        foreach (SuccessConditionType item in System.Enum.GetValues(typeof(SuccessConditionType)))
        {
            if(item==SuccessConditionType.None) continue;
            //三个参数：条件、数量、物体
            //条件
            int count = 0;
            // Types with no measured value keep count 0 and are dropped by the filter below.
            dicDatas.TryGetValue(item, out count);
            int type = 0;
            // The condition ID is the key of a DICT_SUCCESS_CONDITIONS entry whose TYPE matches.
            // With several matches the last one enumerated wins, and with none the ID stays 0.
            foreach (var success in DICT_SUCCESS_CONDITIONS.Para)
            {
                if(success.Value.TYPE==(int)item)
                {
                    type = success.Key;
                }
            }
            SuccessCondition sc = new SuccessCondition();
            sc.ConditionID = type;
            //数量
            sc.ConditionCount = count;
            // Condition 5500001 is forced to 99 here so the > 0 filter keeps it whatever was
            // measured; after filtering its count is set to 0.
            if (sc.ConditionID == 5500001)
            {
                sc.ConditionCount = 99;
            }
            sc.SetConditionObjects(GetConditionID(bmc, item));
            list.Add(sc);
        }
        // FindAll returns a new list without the zero counts: a map with 3 coins and no monsters
        // keeps the coin condition and drops the monster one.
        list = list.FindAll(x => x.ConditionCount > 0);
        SuccessCondition sc1 = list.Find(x => x.ConditionID == 5500001);
        sc1.ConditionCount = 0;//临时解决数量报0等同于不删最少步数
        bmc.SuccessConditions = list;
    }

    /// <summary>
    /// ActionsCount comes from the map data's answer action count and SnowManCount is taken as is.
    /// The other entries sum the controller's per-ID dictionaries with CalculateCount, so {101: 2,
    /// 102: 3} gives 5.
    /// </summary>
    public static Dictionary<SuccessConditionType, int> GetSuccessConditionData(BattleMapController bmc)
    {
        Dictionary<int, int> collectionsOnMap = bmc.CollectionsOnMap;//揽金币
        Dictionary<int, int> monstersOnMap = bmc.MonstersOnMap;//杀怪物
        int snowmanInLevel = bmc.SnowManCount;//堆雪人
        Dictionary<int, int> blocksOnMap = bmc.BlocksOnMap;//破开箱子
        int actionsCount = CalculateCount(bmc.ActionsCount); //完成指令
        Dictionary<int, int> bossesOnMap = bmc.BossesOnMap;

        Dictionary<SuccessConditionType, int> result = new Dictionary<SuccessConditionType, int>()
        {
            { SuccessConditionType.ActionsCount , bmc.MapData.GetAllAnswerActionCount()},
            { SuccessConditionType.CollectionsOnMap ,CalculateCount(collectionsOnMap)},
            { SuccessConditionType.MonstersOnMap ,CalculateCount(monstersOnMap)},
            { SuccessConditionType.BossesOnMap ,CalculateCount(bossesOnMap)},
            { SuccessConditionType.BlocksOnMap ,CalculateCount(blocksOnMap)},
            { SuccessConditionType.SnowManCount ,snowmanInLevel}
        };
        return result;
    }

    //个数
    public static int CalculateCount(Dictionary<int, int> itemsInMap)
    {
        // Sums the values, not the keys; an empty dictionary gives 0.
        int count = 0;
        foreach (var item in itemsInMap)
        {
            count += item.Value;
        }
        return count;
    }

    public static int CalculateCount(List<ActionCount> itemsInMap)
    {
        // Sums Count over every ActionCount entry; an empty list gives 0.
        int count = 0;
        foreach (var item in itemsInMap)
        {
            count += item.Count;
        }
        return count;
    }

    //id
    public static List<int> GetConditionID(BattleMapController bmc, SuccessConditionType type)
    {
        // Maps a condition type to the object IDs it refers to; None and any type without a case
        // get an empty list.
        List<int> item = new List<int>();
        switch (type)
        {
            case SuccessConditionType.ActionsCount:
                item = SuccessConditionID_ActionsCount(bmc);
                break;
            case SuccessConditionType.CollectionsOnMap:
                item = SuccessConditionID_CollectionsOnMap(bmc);
                break;
            case SuccessConditionType.MonstersOnMap:
                item = SuccessConditionID_MonstersOnMap(bmc);
                break;
            case SuccessConditionType.BossesOnMap:
                item = SuccessConditionID_BossesOnMap(bmc);
                break;
            case SuccessConditionType.BlocksOnMap:
                item = SuccessConditionID_BlocksOnMap(bmc);
                break;
            case SuccessConditionType.SnowManCount:
                item = SuccessConditionID_SnowManCount(bmc);
                break;
            default:
                break;
        }
        return item;
    }


    public static List<int> SuccessConditionID_CollectionsOnMap(BattleMapController bmc)
    {
        return DictKeyToList(bmc.CollectionsOnMap);
    }

    public static List<int> SuccessConditionID_MonstersOnMap(BattleMapController bmc)
    {
        return DictKeyToList(bmc.MonstersOnMap);
    }

    public static List<int> SuccessConditionID_SnowManCount(BattleMapController bmc)
    {
        // Snow-man conditions always name the single fixed ID 3000014, whatever is on the map.
        return new List<int>() { 3000014 };
    }

    public static List<int> SuccessConditionID_BlocksOnMap(BattleMapController bmc)
    {
        return DictKeyToList(bmc.BlocksOnMap);

    }

    /// <summary>
    /// Action-count conditions name no objects.
    /// </summary>
    public static List<int> SuccessConditionID_ActionsCount(BattleMapController bmc)
    {
        return new List<int>();
    }

    public static List<int> SuccessConditionID_BossesOnMap(BattleMapController bmc)
    {
        return DictKeyToList(bmc.BossesOnMap);
    }

    /// <summary>
    /// Returns the keys in the dictionary's enumeration order, each once.
    /// </summary>
    public static List<int> DictKeyToList(Dictionary<int, int> dict)
    {
        List<int> list = new List<int>();
        foreach(var item in dict)
        {
            if (!list.Contains(item.Key))
            {
                list.Add(item.Key);
            }
        }
        return list;
    }

    #endregion

    #region 其他

    public static TileBehaviorType CheckPartType(int statusID)
    {
        // Reads TYPE from the behavior table; an unknown status ID gives (TileBehaviorType)(-1),
        // which callers must tell apart from real values.
        TILE_BEHAVIOR_PREFAB_DATA prefabData;
        if (DICT_TILE_BEHAVIOR_PREFAB.Para.TryGetValue(statusID, out prefabData))
        {
            return (TileBehaviorType)prefabData.TYPE;
        }
        return (TileBehaviorType)(-1);
    }

    /// <summary>
    /// Returns the table row, or the type's default value for an unknown difficulty.
    /// </summary>
    public static DIFFICULTY_DATA GetDifficultyData(int DIFFICULTY)
    {
        DIFFICULTY_DATA data;
        DICT_DIFFICULTY.Para.TryGetValue(DIFFICULTY, out data);
        return data;
    }

    /// <summary>
    /// 通过摄像机进行关卡截屏
    /// </summary>
    /// <param name="fileName"></param>
    public static string CaptrueWithCamera(string fileName)
    {
        // Renders Camera.main into a 1280x720 texture and compresses it in place in the
        // non-high-quality mode. It writes the texture as <fileName>.jpg under
        // CustomLevels/MyCustomLevels/, and the returned path is whatever SaveCaptureFile reports.
        Texture2D texture = Singleton<ScreenCapture>.Instance.CreateScreenCapture(Camera.main, 1280, 720);
        texture.Compress(false);
        string file = string.Format("{0}.jpg", fileName);
        string path = Singleton<ScreenCapture>.Instance.SaveCaptureFile(texture, file, "CustomLevels/MyCustomLevels/");
        Debugger.LogWarning("[tumi] 截图保存路径 path = {0}",path);
        return path;
    }

    public static void ClearAllLoadedIcon()
    {
        // Destroys every cached texture and drops the dictionary, so the next store creates a new
        // one.
        if (m_loadedIcons != null)
        {
            foreach (Texture2D texture in m_loadedIcons.Values)
            {
                UnityEngine.Object.Destroy(texture);
            }
            m_loadedIcons = null;
        }
    }

    /// <summary>
    /// Returns the cached texture for the name, or null when there is no cache yet or no entry.
    /// </summary>
    public static Texture2D LoadIconFromCache(string fileName)
    {
        Texture2D texture = null;
        if (m_loadedIcons != null && m_loadedIcons.TryGetValue(fileName, out texture))
        {
            Debugger.LogDebug("[tumi] 可以从内存获取截图");
        }

        return texture;
    }

    /// <summary>
    /// A null or empty base64 string returns null, and a cache hit is returned without decoding.
    /// Otherwise the string is decoded (Convert.FromBase64String throws FormatException on
    /// malformed input) and turned into a texture. That texture is saved as
    /// &lt;captureName&gt;.jpg, its path queued for DeleteDownloadCaptures, and the texture cached
    /// under captureName.
    /// </summary>
    public static Texture2D LoadIconInBase64(string captureName, string b64Capture)
    {
        if (string.IsNullOrEmpty(b64Capture))
        {
            return null;
        }
        Texture2D texture = LoadIconFromCache(captureName);
        if (texture == null)
        {
            byte[] captureBytes = Convert.FromBase64String(b64Capture);
            texture = LoadIconInBytes(captureBytes);
            if (texture != null)
            {
                string file = string.Format("{0}.jpg", captureName);
                string filePath = Singleton<ScreenCapture>.Instance.SaveCaptureFile(texture, file, "CustomLevels/MyCustomLevels/");
                if (m_downloadCaptures == null)
                {
                    m_downloadCaptures = new Queue<string>();
                }
                m_downloadCaptures.Enqueue(filePath);
                UpdateLoadedIcons(captureName, texture);
            }
        }
        return texture;
    }

    /// <summary>
    /// Deletes each queued file that still exists and empties the queue; the queue object itself
    /// stays for later downloads.
    /// </summary>
    public static void DeleteDownloadCaptures()
    {
        if (m_downloadCaptures != null)
        {
            while (m_downloadCaptures.Count > 0)
            {
                string path = m_downloadCaptures.Dequeue();
                if (File.Exists(path))
                {
                    File.Delete(path);
                }
            }
        }
    }

    /// <summary>
    /// Adds the entry or overwrites an existing one; a replaced texture is not destroyed here.
    /// </summary>
    private static void UpdateLoadedIcons(string captureName, Texture2D texture)
    {
        if (m_loadedIcons == null)
        {
            m_loadedIcons = new Dictionary<string, Texture2D>();
        }
        if (m_loadedIcons.ContainsKey(captureName))
        {
            m_loadedIcons[captureName] = texture;
        }
        else
        {
            m_loadedIcons.Add(captureName, texture);
        }
    }

    public static Texture2D LoadIconInBytes(byte[] bytes)
    {
        // Null bytes give null. The 500x368 size is only a starting size, since
        // Texture2D.LoadImage resizes the texture to the decoded image's own dimensions.
        Texture2D texture = null;
        if (bytes != null)
        {
            Debugger.LogWarning("[tumi] Bytes.length = {0}",bytes.Length);
            int width = 500;
            int height = 368;
            //发现需要创建的texture尺寸跟实际载入的texture不一致  需要设置原始尺寸
            texture = new Texture2D(width, height);
            if (texture != null)
            {
                texture.LoadImage(bytes);
                bytes = null;
            }
        }
        return texture;
    }

    public static Texture2D LoadIcon(string captureName)
    {
        // Checks the memory cache, then the capture folder on disk; only a texture read
        // successfully from disk is added to the cache. A null or empty name returns null after
        // the log line.
        Debugger.Log("[kora]截图路径:{0}", captureName);

        if (string.IsNullOrEmpty(captureName))
        {
            return null;
        }

        Texture2D texture = LoadIconFromCache(captureName);
        if (texture == null)
        {
            texture = LoadTextureByIO(captureName);
            if (texture != null)
            {
                Debugger.LogDebug("[tumi] 截图存放在内存");
                UpdateLoadedIcons(captureName, texture);
            }
        }
        return texture;
    }

    private static Texture2D LoadTextureByIO(string captureName)
    {
        // The path is CapturePath + name + ".jpg" with no separator added, so the name lvl_3 gives
        // <CapturePath>lvl_3.jpg.
        string filePath = string.Format("{0}{1}.jpg", Singleton<CommonConstant>.Instance.CapturePath, captureName);
        if (!File.Exists(filePath))
        {
            return null;
        }

        FileStream fileStream = null;
        // A failure to open is logged and becomes a null result instead of an exception.
        try
        {
            fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
        }
        catch (Exception ex)
        {
            Debugger.LogError("[tumi] 读取截图文件失败 path = {0}  errMsg = {1}", filePath, ex.Message);
        }
        if (fileStream == null)
        {
            return null;
        }
        fileStream.Seek(0, SeekOrigin.Begin);
        // Reads the whole file into one buffer sized by the stream length and closes the stream
        // before decoding.
        byte[] bytes = new byte[fileStream.Length];
        fileStream.Read(bytes, 0, (int)fileStream.Length);

        fileStream.Close();
        fileStream.Dispose();
        fileStream = null;

        if (bytes.Length <= 7) // 7 is minLength of texture
        {
            return null;
        }

        return LoadIconInBytes(bytes);
    }

    /// <summary>
    /// Logs and returns false for an empty path or a missing file; exceptions thrown by File.Delete
    /// itself are not caught.
    /// </summary>
    public static bool DeleteFile(string path)
    {
        if (string.IsNullOrEmpty(path))
        {
            Debugger.Log("[kora]删除失败,路径为空:{0}",path);
            return false;
        }
        if (!File.Exists(path))
        {
            Debugger.Log("[kora]删除失败,文件不存在:{0}",path);
            return false;
        }
        File.Delete(path);
        return true;
    }

    #endregion
}
