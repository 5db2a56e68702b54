/*
 * Serves as the entry point for loading a battle. A caller supplies the map controller and
 * callbacks; LoadScene then starts the battle scene together with its UI scenes, and OnUILoaded
 * reacts to each loaded scene by wiring UI panels, the share screen or the level itself. The
 * scenes can finish in any order, so the battle UI waits in DelayInit until InitLevel has built
 * the map and pet and set m_isFinished. Win and fail system events are forwarded to the caller's
 * delegates, and OnDestroy removes the listeners and restores normal time scale.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// 此类在加载场景时，作为入口点负责加载相应的场景的组件。
/// </summary>
public class BattleSceneLoader : MonoBehaviour
{
    /// <summary>
    /// 战斗胜利的代理。
    /// </summary>
    public delegate void OnBattleWinDelegate(LevelSuccessInfo levelSuccessInfo);

    /// <summary>
    /// UI加载完成之后将会调用的代理。在被加载入口点调用者中被设置。
    /// </summary>
    public delegate void OnUILoadedDelegate(Scene scene, LoadSceneMode sceneMode);

    /// <summary>
    /// 战斗失败的代理。
    /// </summary>
    public delegate void OnBattleFailDelegate(string failReason);

    /// <summary>
    /// UI场景名。
    /// </summary>
    private const string m_uiBattlePath = "Battle";
    /// <summary>
    /// Name of the battle scene. LoadScene sets it, and OnUILoaded compares each loaded scene's
    /// name against it.
    /// </summary>
    private string m_scnBattlePath = string.Empty;
    /// <summary>
    /// Name of the success UI scene given to LoadScene; it is only added to the load list.
    /// </summary>
    private string m_uiSuccessPath = string.Empty;
    private string m_uiBattleSharePath = "Share - Battle";
    /// <summary>
    /// 当此场景UI加载完毕的时候将会调用此回调，其设置来源可以使关卡入口也可以是别的系统。
    /// </summary>
    private OnUILoadedDelegate m_uiLoadedDelegate;

    /// <summary>
    /// 战斗胜利的时候将会调用的回调。
    /// </summary>
    private OnBattleWinDelegate m_battleWinDelegate;

    /// <summary>
    /// 战斗失败的时候的回调。
    /// </summary>
    private OnBattleFailDelegate m_battleFailDelegate;

    /// <summary>
    /// 战斗界面的组件，用于战斗中的界面消息管理与响应。
    /// </summary>
    private UIBattle m_uiBattle;
    /// <summary>
    /// 完成界面的组件，用于资源等人物数据加载完毕后的消息响应与发送
    /// </summary>
    private UILock m_uiLock;
    /// <summary>
    /// The m_ui answer.
    /// </summary>
    private UIAnswer m_uiAnswer;
    /// <summary>
    /// The m_tool panel.
    /// </summary>
    private UIToolPanel m_toolPanel;
    /// <summary>
    /// The m_condition panel.
    /// </summary>
    private UIConditionPanel m_conditionPanel;
    /// <summary>
    /// The m_ui action list panel.
    /// </summary>
    private UIActionListPanel m_uiActionListPanel;
    /// <summary>
    /// 分享界面管理器
    /// </summary>
    private UIBattleShare m_uiBattleShare;
    /// <summary>
    /// The m_battle controller.
    /// </summary>
    private BattleController m_battleController;

    /// <summary>
    /// 读取的地图
    /// </summary>
    private BattleMapController m_mapController;

    /// <summary>
    /// 关卡是否加载完毕。
    /// </summary>
    private bool m_isFinished;

    /// <summary>
    /// Gets the u i battle.
    /// </summary>
    public UIBattle UIBattle
    {
        get
        {
            return m_uiBattle;
        }
    }

    /// <summary>
    /// Gets the battle controller.
    /// </summary>
    public BattleController BattleController
    {
        get
        {
            return m_battleController;
        }
    }

    // Use this for initialization
    private void Awake()
    {
        // Listeners are added in Awake, so win and fail events are forwarded even before LoadScene
        // is called.
        AddSystemEvents();
    }

    /// <summary>
    /// 此组件在销毁的时候释放相应的资源。
    /// </summary>
    private void OnDestroy()
    {
        DetachSystemEvents();
        // Removes the scene-loaded hook that LoadScene added, so later scene loads no longer reach
        // OnUILoaded.
        SceneManager.sceneLoaded -= OnUILoaded;

        // Returns Time.timeScale to normal speed for whatever scene runs next.
        Time.timeScale = 1.0f;
    }

    /// <summary>
    /// Adds the system events.
    /// </summary>
    private void AddSystemEvents()
    {
        GameSystem.EventMgr.AddListener((int)SYS_EVENT.BATTLE_WIN, OnBattleWin);
        GameSystem.EventMgr.AddListener((int)SYS_EVENT.BATTLE_FAIL, OnBattleFail);
    }

    /// <summary>
    /// Detachs the system events.
    /// </summary>
    private void DetachSystemEvents()
    {
        GameSystem.EventMgr.DetachListener((int)SYS_EVENT.BATTLE_WIN, OnBattleWin);
        GameSystem.EventMgr.DetachListener((int)SYS_EVENT.BATTLE_FAIL, OnBattleFail);
    }

    /// <summary>
    /// Raises the trigger back to scene event.
    /// </summary>
    private bool OnBattleWin(IEvent evt)
    {
        // The win event's first parameter must be a LevelSuccessInfo, otherwise this cast throws.
        LevelSuccessInfo data = (LevelSuccessInfo)evt.GetParam1();
        if (m_battleWinDelegate != null)
        {
            m_battleWinDelegate.Invoke(data);
        }
        return false;
    }

    /// <summary>
    /// Raises the trigger back to scene event.
    /// </summary>
    private bool OnBattleFail(IEvent evt)
    {
        // The fail reason is the first event parameter converted with ToString, so a null
        // parameter throws here.
        string reason = evt.GetParam1().ToString();
        if (m_battleFailDelegate != null)
        {
            m_battleFailDelegate.Invoke(reason);
        }
        return false;
    }

    /// <summary>
    /// 初始化US场景加载完成的函数。因为统一加载场景入口，在此回调中继续调用具体场景的加载完成回调。
    /// </summary>
    public void Init(BattleMapController mapController, OnUILoadedDelegate onUIloadedDelegate)
    {
        // Must be called before the scenes finish loading, because OnUILoaded and InitLevel both
        // read m_mapController.
        m_mapController = mapController;
        m_uiLoadedDelegate = onUIloadedDelegate;
    }

    /// <summary>
    /// 设置战斗胜利的回调。
    /// </summary>
    public void SetBattleWinDelegate(OnBattleWinDelegate battleWinDelegate)
    {
        m_battleWinDelegate = battleWinDelegate;
    }

    /// <summary>
    /// 设置战斗失败的回调。
    /// </summary>
    public void SetBattleFailDelegate(OnBattleFailDelegate battleFail)
    {
        m_battleFailDelegate = battleFail;
    }

    /// <summary>
    /// Loads the scene.
    /// </summary>
    public void LoadScene(string sceneName, string uiSuccessPath, string[] otherScene)
    {
        m_scnBattlePath = sceneName;
        m_uiSuccessPath = uiSuccessPath;

        // Lists the extra scenes loaded with the battle scene: battle UI, success UI, share UI and
        // tips UI, followed by any scenes the caller supplies.
        List<string> loadLevels = new List<string>{
            m_uiBattlePath,
            m_uiSuccessPath,
            m_uiBattleSharePath,
            Singleton<CommonConstant>.Instance.TipsSceneName  //Tips界面
        };
        loadLevels.AddRange(otherScene);

        // Errors from loading or from starting the music are logged and not rethrown, and the
        // scene-loaded hook below is still added.
        try
        {
            Singleton<SceneController>.Instance.LoadLevel(m_scnBattlePath, LoadSceneMode.Single, loadLevels, 0, 0);
            UnitySingleton<AudioManager>.Instance.PlayBGM("music_battle");
        }
        catch (Exception e)
        {
            Debugger.LogDebug("[jdoe] BattleSys LoadScene() 加载场景错误 StackTrace = {0}  \n 场景名 = {1}", e.StackTrace, m_scnBattlePath);
        }

        SceneManager.sceneLoaded += OnUILoaded;
    }


    // 解耦覆盖场景，找到自己关心的场景包含的组件。
    /// <summary>
    /// This method will triggered when a scene loaded
    /// </summary>
    private void OnUILoaded(Scene scene, LoadSceneMode sceneMode)
    {
        if (scene.name == m_uiBattlePath)
        {
            m_uiBattle = FindObjectOfType<UIBattle>();
            m_uiBattle.Init(m_mapController, m_mapController.MapName);
            bool isSwitchOn = false;
            // The battle speed switch starts on only when a saved BattleTimeScale greater than 1
            // exists; with no saved key it stays off.
            if (PlayerPrefs.HasKey("BattleTimeScale"))
            {
                float timeScale = PlayerPrefs.GetFloat("BattleTimeScale");
                isSwitchOn = timeScale > 1.0f;
            }
            m_uiBattle.SetBattleBoostUp(isSwitchOn);

            m_toolPanel = FindObjectOfType<UIToolPanel>();
            m_toolPanel.Creator(m_mapController);

            m_conditionPanel = FindObjectOfType<UIConditionPanel>();
            m_conditionPanel.Creator(m_mapController);

            m_uiLock = FindObjectOfType<UILock>();
            m_uiLock.Init(m_mapController.m_answers);

            m_uiActionListPanel = FindObjectOfType<UIActionListPanel>();
            m_uiActionListPanel.CreateActionTypeTab(m_mapController);

            m_uiAnswer = FindObjectOfType<UIAnswer>();
            m_uiAnswer.Init(m_mapController);

            // The battle UI can load before the battle scene, so handing it the controller is
            // deferred to DelayInit.
            StartCoroutine(DelayInit());
        }

        if (scene.name == m_uiBattleSharePath)
        {
            m_uiBattleShare = FindObjectOfType<UIBattleShare>();
            m_uiBattleShare.Init(m_mapController);

            m_uiBattleShare.GetBattleCapture();
        }

        if (scene.name == m_scnBattlePath)
        {
            InitLevel();
        }

        // The caller's callback runs for every scene loaded while this hook is attached, including
        // scenes this method does not handle.
        if (m_uiLoadedDelegate != null)
        {
            m_uiLoadedDelegate(scene, sceneMode);
        }
    }

    /// <summary>
    /// Delayed the init.
    /// </summary>
    private IEnumerator DelayInit()
    {
        // WaitUntil checks m_isFinished each frame. Only InitLevel sets it, so the battle UI
        // receives the controller only after the map and pet exist.
        yield return new WaitUntil(() => { return m_isFinished; });

        m_uiBattle.SetBattleController(m_battleController);
    }

    /// <summary>
    /// Inits the level.
    /// </summary>
    private void InitLevel()
    {
        // 加载游戏中的角色。
        string petName = DICT_PETS.Para[Singleton<GameSaver>.Instance.Recoder.CurrentPetID].PREFAB;
        GameObject petObj = ResLoader.Load<GameObject>(petName);
        GameObject mapObj = GameObject.FindGameObjectWithTag("Map");
        GameObject controlObj = GameObject.Find("Control");
        GameObject charactorObj = Instantiate(petObj);
        charactorObj.transform.parent = controlObj.transform;
        PlayerController petController = charactorObj.GetComponent<PlayerController>();
        petController.gameObject.tag = "Player";
        petController.mapController = m_mapController;
        // 佩戴当前宠物装饰品
        ObjPet currentPet = Singleton<GameSaver>.Instance.Recoder.FindPet(Singleton<GameSaver>.Instance.Recoder.CurrentPetID);
        // Decorations are applied only when the save record contains the current pet.
        if (currentPet != null)
        {
            petController.WearDecoration(currentPet.Decorations);
        }

        //设置地图控制器
        m_battleController = mapObj.GetComponent<BattleController>();
        if (m_battleController == null)
        {
            m_battleController = mapObj.AddComponent<BattleController>();
        }

        // The map is parented and built before the controller receives it, so the controller
        // always gets a built map.
        m_mapController.SetMapParent(mapObj.transform);
        m_mapController.CreateBattleMap();

        m_battleController.SetMapController(m_mapController);
        m_battleController.SetPetController(petController);

        m_isFinished = true; // 暂时迂回方式解决加载顺序问题，此变量的存在方向是关卡加载完毕之后再初始化战斗界面
    }

    /// <summary>
    /// Sets the battle controller camera.
    /// </summary>
    public void SetBattleControllerCamera(string cameraName)
    {
        Debugger.LogDebug("[jdoe] 本关卡使用的摄像机是 {0}", cameraName);
        // A null or empty camera name leaves the current camera unchanged.
        if (!String.IsNullOrEmpty(cameraName))
        {
            FindObjectOfType<CameraSwitch>().SetBattleCameraActive(cameraName);
        }
    }
}
