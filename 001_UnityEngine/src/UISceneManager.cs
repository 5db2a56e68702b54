/*
 * Loads UI prefabs from Resources as instances that survive scene loads, so they stay alive until
 * UnLoadUIPrefab releases their textures, disposes them and destroys the object.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
/// <summary>
/// UI 管理 ：加载、卸载 UI 预制体
/// </summary>
public class UISceneManager : UnitySingleton<UISceneManager>
{
    public T LoadUIPrefab<T>(string uiPath) where T : UIBase
    {
        GameObject uiPerfab = Resources.Load(uiPath) as GameObject;
        GameObject goUI = UnityEngine.Object.Instantiate(uiPerfab);
        UnityEngine.Object.DontDestroyOnLoad(goUI);
        // Returns null if the instance has no T component, and the GameObject then still exists.
        T ui = goUI.GetComponent<T>();
        return ui;
    }

    public GameObject LoadUIPrefab(string uiPath)
    {
        GameObject uiPerfab = Resources.Load(uiPath) as GameObject;
        GameObject goUI = UnityEngine.Object.Instantiate(uiPerfab);
        UnityEngine.Object.DontDestroyOnLoad(goUI);
        return goUI;
    }

    public void UnLoadUIPrefab(UIBase ui)
    {
        if (ui == null)
        {
            Debugger.LogWarning("[BelvoLor] ui scene is null");
            return;
        }
        // Release and Dispose run before Destroy, while the component is still usable.
        ui.ReleaseTexture();
        ui.Dispose();
        UnityEngine.Object.Destroy(ui.gameObject);
    }

}
