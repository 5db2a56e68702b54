/*
 * Swaps the open scenes for a new list behind an additive loading scene, as one coroutine started
 * by StartChange. It waits for any earlier loading scene to go, loads and activates the loading
 * scene, fades it in, clears object and resource caches, unloads every other scene, loads the new
 * ones additively, makes the first one active, then fades out and unloads the loading scene.
 * Callers hand in work through three public fields, each cleared after it runs: m_loadSceneFinish
 * as fade-out starts, m_asyncLoadSceneFinish as a nested coroutine next, and m_finish at the very
 * end. The slider steps through 0.1, 0.2, 0.5, 0.8 and 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SceneChangeController : UnitySingleton<SceneChangeController>
{
    /// <summary>
    /// Used both to load the loading scene and to skip it while unloading, so it must match that
    /// scene's name exactly.
    /// </summary>
    public string m_loadingSceneName = "LoadingScene";
    public System.Action m_loadSceneFinish;
    public IEnumerator m_asyncLoadSceneFinish;
    public System.Action m_finish;

    public void StartChange(List<string> sceneName)
    {
        // Each call starts its own coroutine, while the three callback fields are shared by all of
        // them.
        StartCoroutine(LoadScene(sceneName));
    }

    private IEnumerator LoadScene(List<string> nextSceneName)
    {
        // A swap asked for while another still runs (a login answered at once) waits until that one has unloaded
        // its loading scene, so that it finds its own loading scene and screen by name.
        yield return new WaitWhile(() => SceneManager.GetSceneByName(m_loadingSceneName).IsValid());
        //开始转场
        Debugger.Log("[dev]开始切换场景");

        //加载Loading场景
        Debugger.Log("[dev]加载loading场景");
        var async = SceneManager.LoadSceneAsync(m_loadingSceneName, LoadSceneMode.Additive);
        // Holding activation keeps the loading scene's progress at 0.9 until the predicate below
        // releases it.
        async.allowSceneActivation = false;
        yield return new WaitUntil(() =>
        {
            Debugger.Log($"LoadingScene:progress:{async.progress},isDone:{async.isDone},allowSceneActivation:{async.allowSceneActivation}");
            // Releasing activation inside the predicate and returning true ends the wait in that
            // same frame; the allowSceneActivation check stops a second release.
            if (async.progress >= 0.9f && !async.allowSceneActivation)
            {
                async.allowSceneActivation = true;
                return true;
            }
            return false;
        });

        Scene loadingScene = SceneManager.GetSceneByName(m_loadingSceneName);
        yield return new WaitUntil(() => loadingScene.isLoaded);
        SceneManager.SetActiveScene(loadingScene);

        //切卡淡入
        ChangeSceneLoaing loadingContro = null;
        // Polls each frame until a ChangeSceneLoaing exists; if the loading scene holds none, this
        // wait never ends.
        yield return new WaitUntil(() =>
        {
            loadingContro = FindObjectOfType<ChangeSceneLoaing>();
            return loadingContro != null;
        });
        loadingContro.StartIn();
        // StartIn reaches Stay after two of the loading screen's Update calls, so caches are
        // cleared only after that.
        yield return new WaitUntil(() => loadingContro.m_loadingSceneState == ChangeSceneLoaing.ELoadingSceneState.Stay);

        //移除对象池和资源池里的所有内存
        Debugger.Log("[dev]卸载资源缓存");
        UnitySingleton<ObjectManager>.Instance.ClearCache();
        UnitySingleton<ResourceManager>.Instance.ClearCache();

        //设置Loading Slider值
        loadingContro.SetSliderValue(0.1f);
        Debugger.Log("[dev]卸载当前场景,场景数量:{0}", SceneManager.sceneCount);


        //移除当前场景
        List<LoadingData> lds = new List<LoadingData>();
        // Walks from the last open scene down and starts an unload for each one except the loading
        // scene.
        for (int i = SceneManager.sceneCount - 1; i >= 0; i--)
        {
            string sceneName = SceneManager.GetSceneAt(i).name;
            if (sceneName.Equals(m_loadingSceneName))
            {
                continue;
            }
            LoadingData ld = new LoadingData(sceneName, SceneManager.UnloadSceneAsync(sceneName));
            lds.Add(ld);
        }
        // Waits until every unload reports isDone; with no other scene open the list is empty and
        // the wait ends at once.
        yield return new WaitUntil(() =>
        {
            foreach (LoadingData ld in lds)
            {
                if (ld.m_async.isDone == false)
                {
                    return false;
                }
            }
            return true;
        });

        //设置Loading Slider值
        loadingContro.SetSliderValue(0.2f);

        //加载多场景
        Debugger.Log("加载新场景:{0}", nextSceneName.Count);
        lds.Clear();
        // The list must hold at least one name, since lds[0] is read after loading.
        foreach (string name in nextSceneName)
        {
            // Only the last scene holds activation, because Unity queues later loads behind a held one.
            var asyncLoad = SceneManager.LoadSceneAsync(name, LoadSceneMode.Additive);
            // With three names, lds.Count is 0, 1, 2 in turn, so the first two activate freely and
            // only the third is held; with one name, that single scene is held.
            asyncLoad.allowSceneActivation = lds.Count != nextSceneName.Count - 1;
            LoadingData ld = new LoadingData(name, asyncLoad);
            lds.Add(ld);
        }

        yield return new WaitUntil(() =>
        {
            foreach (LoadingData ld in lds)
            {
                // A held load stops at 0.9, so 0.9 rather than isDone marks every load as ready.
                if (ld.m_async.progress < 0.9f)
                {
                    return false;
                }
            }
            return true;
        });
        Debugger.Log("[dev]准备完成场景加载");

        //设置Loading Slider值
        loadingContro.SetSliderValue(0.5f);

        //开始切换
        foreach (LoadingData ld in lds)
        {
            // Any scene still held is allowed to activate once every load reached 0.9.
            ld.m_async.allowSceneActivation = true;
        }

        // Each captured Scene reports isLoaded once its activation completes.
        yield return new WaitUntil(() =>
        {
            foreach (LoadingData ld in lds)
            {
                if (ld.m_scene.isLoaded == false)
                {
                    return false;
                }
            }
            return true;
        });

        // The first name in the list becomes the active scene, whatever order the loads finished
        // in.
        SceneManager.SetActiveScene(lds[0].m_scene);

        Debugger.Log("[dev]完成新场景加载:{0}", nextSceneName.Count);

        //设置Loading Slider值
        loadingContro.SetSliderValue(0.8f);

        yield return new WaitUntil(() => loadingContro.m_loadingSceneState == ChangeSceneLoaing.ELoadingSceneState.Stay);

        //设置Loading Slider值
        loadingContro.SetSliderValue(1f);

        //切卡淡出
        loadingContro.StartOut();
        // Runs while the fade-out starts; an exception is logged and swallowed so the loading
        // scene is still unloaded.
        if (m_loadSceneFinish != null)
        {
            try
            {
                m_loadSceneFinish();
            }
            catch (System.Exception e)
            {
                Debugger.LogError("[dev]加载场景结束前,回调报错,{0}", e);
            }
            // Cleared so a later StartChange does not call it again unless it is set anew.
            m_loadSceneFinish = null;
        }

        if (m_asyncLoadSceneFinish != null)
        {
            // Yielding an IEnumerator runs it as a nested coroutine, so the swap waits for it
            // before waiting on the fade-out.
            yield return m_asyncLoadSceneFinish;
            m_asyncLoadSceneFinish = null;
        }

        // OutFinish comes only once the slider, tweened to 1 over 0.1 seconds, has reached 1.
        yield return new WaitUntil(() => loadingContro.m_loadingSceneState == ChangeSceneLoaing.ELoadingSceneState.OutFinish);

        Debugger.Log("[dev]卸载loading场景");
        // Once this unload finishes the loading scene is no longer valid, which releases any
        // StartChange waiting at the top of LoadScene.
        async = SceneManager.UnloadSceneAsync(m_loadingSceneName);
        yield return new WaitUntil(() =>
        {
            Debugger.Log(string.Format("LoadingScene:progress:{0},isDone:{1}", @async.progress, @async.isDone));
            return @async.isDone;
        });

        Debugger.Log("[dev]切换场景完成");
        if (m_finish!=null)
        {
            try
            {
                // Runs only after the loading scene is gone; its exceptions are logged, not
                // rethrown.
                m_finish();
            }
            catch (System.Exception e)
            {
                Debugger.LogError("[dev]加载场景结束,回调报错,{0}", e);
            }
            m_finish = null;
        }
    }

}

/// <summary>
/// Pairs a scene name with its async load or unload operation and the Scene found by that name when
/// the pair is made.
/// </summary>
public class LoadingData
{
    public string m_sceneName;
    public Scene m_scene;
    public AsyncOperation m_async;
    public LoadingData(string sceneName, AsyncOperation async)
    {
        m_sceneName = sceneName;
        // Looked up once at construction, so it refers to whichever scene had that name at that
        // moment.
        m_scene = SceneManager.GetSceneByName(m_sceneName);
        m_async = async;
    }
}
