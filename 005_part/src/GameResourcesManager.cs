/*
 * Static loader and spawner for prefabs. Loaded prefabs are cached in m_gameObjectAssets.
 * InstantiateGameObject(string) first takes an object from ObjectPool; otherwise it finds the
 * prefab, loading it from the bird folder and then the pig folder if needed, and clones it without
 * the "(Clone)" suffix so names match pool keys. CreateGameObject parents the object under the
 * skill manager's root and can schedule its return to the pool through a SkillTimer.
 * DestroyGameObject strips skill components and pools the object instead of destroying it.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameResourcesManager
{
    static List<GameObject> m_gameObjectAssets = new List<GameObject>();
    static List<Animation> m_animation = new List<Animation>();
    static List<GameObject> m_gameObjects = new List<GameObject>();

    /// <summary>
    /// 技能资源管理器
    /// </summary>
    static Transform SkillGameObjectMgr
    {
        get
        {
            return Singleton<GameSkillManager>.Instance.SkillGameObjectMgr.transform;
        }
    }

    /// <summary>
    /// 添加游戏资源
    /// </summary>
    /// <param name="path"></param>
    /// <param name="modelName"></param>
    /// <returns></returns>
    public static bool AddPath(string path, string modelName)
    {
        // The cache check runs only when both strings are non-empty. Example: with "p_ba_001"
        // cached, AddPath(path, "p_ba_001") returns false without loading. With an empty path the
        // check is skipped and the asset is loaded again.
        foreach (var go in m_gameObjectAssets)
        {
            if (!Helper.IsStringNull(path) && !Helper.IsStringNull(modelName))
            {
                if (go.name.Equals(modelName))
                {
                    return false;
                }
            }
        }

        // The Resources path is the plain concatenation of path and modelName, so path must end
        // with "/".
        GameObject asset = Resources.Load<GameObject>(path + modelName);
        // A failed load adds nothing to the list and returns false.
        if (asset == null)
        {
            return false;
        }
        m_gameObjectAssets.Add(asset);
        return true;
    }

    static GameObject GetPrefab(string name)
    {
        foreach (var go in m_gameObjectAssets)
        {
            if (go.name.Equals(name))
            {
                return go;
            }
        }
        // Tries the bird folder first; the pig folder is tried only if the bird call returns false
        // (name already cached or load failed).
        if (!AddPath("Skills/Model/meshes/pets/birds/", name))
        {
            AddPath("Skills/Model/meshes/pets/pigs/", name);
        }
        // This second scan, which also checks for null, finds the newly loaded asset; if neither
        // folder has it, the method returns null.
        foreach (var go in m_gameObjectAssets)
        {
            if (go != null && go.name.Equals(name))
            {
                return go;
            }
        }
        return null;
    }

    static GameObject InstantiateGameObject(GameObject asset)
    {
        GameObject go = UnityEngine.Object.Instantiate(asset) as GameObject;

        // Unity names a clone "<name>(Clone)"; stripping the suffix keeps the instance name equal
        // to the asset name used as the pool key.
        go.name = go.name.Replace("(Clone)", "");

        return go;
    }

    /// <summary>
    /// 实例化一个GameObj
    /// </summary>
    /// <param name="assetName"></param>
    /// <returns></returns>
    public static GameObject InstantiateGameObject(string assetName)
    {
        // A pooled instance comes back already active, still parented under the pool root at local
        // zero.
        GameObject go = Singleton<ObjectPool>.Instance.Get(assetName);
        if (go != null)
        {
            return go;
        }

        GameObject asset = GetPrefab(assetName);
        // An unknown name leaves asset null, and Unity's Instantiate throws when the original is
        // null.
        GameObject gameObj = InstantiateGameObject(asset);
        return gameObj;
    }

    /// <summary>
    /// 实例化一个Model
    /// </summary>
    /// <param name="assetName"></param>
    /// <returns></returns>
    public static GameObject InstantiateModel(string assetName)
    {
        GameObject gameObj = InstantiateGameObject(assetName);

        petbone pb = gameObj.AddComponent<petbone>();
        // The bone file is chosen by the object's name, which is the bare asset name after the
        // suffix is stripped.
        pb.ImportBoneFile(gameObj.name, gameObj);   //加载骨骼
        pb.InitMixingAnimation();   //初始化动作
        pb.PlayDefaultAnimation();
        return gameObj;
    }

    /// <summary>
    /// 创建一个GameObj
    /// </summary>
    /// <param name="name"></param>
    /// <param name="delayTime"></param>
    /// <param name="position"></param>
    public static GameObject CreateGameObject(string name, float delayTime, Vector3 position)
    {
        GameObject go = InstantiateGameObject(name);
        // The object is parented under the shared skill root, which is created on first use at the
        // origin, so position is local to that root.
        go.transform.SetParent(SkillGameObjectMgr);
        go.transform.localPosition = position;
        // With a delay of zero or less, the object stays until DestroyGameObject is called
        // directly.
        if (delayTime > 0)
        {
            RecycleGameObject(go, delayTime);
        }

        return go;
    }

    /// <summary>
    /// 回收一个GameObj
    /// </summary>
    /// <param name="go"></param>
    static void RecycleGameObject(GameObject go, float delayTime)
    {
        SkillTimer skillTimer = new SkillTimer();
        // Each object gets its own timer, whose callback returns the object to the pool after
        // delayTime seconds.
        TimingCallbackMap map = new TimingCallbackMap(delayTime, () => { DestroyGameObject(go); });
        skillTimer.AddTiming(map);
        skillTimer.StartTimer();

    }


    /// <summary>
    /// 回收一个GameObj
    /// </summary>
    /// <param name="go"></param>
    public static void DestroyGameObject(GameObject go)
    {
        // BuffEffect and SkillCreationMono are removed so a reused instance carries no earlier
        // skill behaviour. Unity's Destroy removes them at the end of the frame, and the object is
        // then pooled and deactivated.
        BuffEffect fxb = go.GetComponent<BuffEffect>();
        if (fxb != null)
        {
            Object.Destroy(fxb);
        }

        SkillCreationMono skillCreationMono = go.GetComponent<SkillCreationMono>();
        if (skillCreationMono != null)
        {
            Object.Destroy(skillCreationMono);
        }
        Singleton<ObjectPool>.Instance.Add(go);
    }


    /// <summary>
    /// 卸载游戏资源
    /// </summary>
    /// <param name="name"></param>
    static void UnLoadResources(string name)
    {
        // Every cached asset with this name is unloaded, but the entries stay in the cache list.
        foreach (var asset in m_gameObjectAssets)
        {
            if (asset.name.Equals(name))
            {
                Resources.UnloadAsset(asset);
            }
        }

    }

    static void UnLoadAllResources()
    {
        foreach (var asset in m_gameObjectAssets)
        {
            Resources.UnloadAsset(asset);
        }
    }
}
