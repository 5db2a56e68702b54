/*
 * Implements ADInterface on top of the TGSDK plugin. The constructor maps each AdScene to an SDK
 * scene id string; Init initializes the SDK, starts preloading and installs the show and close
 * callbacks. Every ShowAD outcome ends in one game event (OnAdFinished, OnAdSkip or OnAdFailed),
 * together with a GameDataManager.AdFinished report of "Finished", "Skipped" or "Failed".
 * Advertising waits for these events.
 */
using UnityEngine;
using Together;
using System.Collections.Generic;

public class TGSDKAD : ADInterface
{
    private Dictionary<AdScene, string> m_adScenes;
    public TGSDKAD()
    {
        // Dictionary.Add throws on a repeated key, so each AdScene can be listed only once here.
        m_adScenes = new Dictionary<AdScene, string>();
        m_adScenes.Add(AdScene.LuckyDraw, "YOUR_LUCKY_DRAW_SCENE_ID");
        m_adScenes.Add(AdScene.RandomBuilding, "YOUR_RANDOM_BUILDING_SCENE_ID");
        m_adScenes.Add(AdScene.DoubleReward, "YOUR_DOUBLE_REWARD_SCENE_ID");
        m_adScenes.Add(AdScene.BuyDiamonds, "YOUR_BUY_DIAMONDS_SCENE_ID");
        // mines
        m_adScenes.Add(AdScene.BattleRevive, "YOUR_BATTLE_REVIVE_SCENE_ID");
        m_adScenes.Add(AdScene.DoubleCoins, "YOUR_DOUBLE_COINS_SCENE_ID");
        m_adScenes.Add(AdScene.ExitBattle, "YOUR_EXIT_BATTLE_SCENE_ID");
        m_adScenes.Add(AdScene.Restart, "YOUR_RESTART_SCENE_ID");
        m_adScenes.Add(AdScene.NextLevel, "YOUR_NEXT_LEVEL_SCENE_ID");
        m_adScenes.Add(AdScene.SignActivit, "YOUR_SIGN_ACTIVITY_SCENE_ID");
        // puzzle
        m_adScenes.Add(AdScene.ExchangeShop, "YOUR_EXCHANGE_SHOP_SCENE_ID");
    }

    public void Init()
    {
        TGSDK.SetDebugModel(true);
        TGSDK.Initialize("YOUR_TGSDK_APP_ID");
        // The preload failure callback is installed before PreloadAd starts, so a failing first
        // preload is already caught.
        TGSDK.PreloadAdFailedCallback = PreloadAdFailedCallback;
        TGSDK.PreloadAd();
        TGSDK.AdShowFailedCallback = AdShowFailedCallback;
        TGSDK.AdCloseCallback = AdCloseCallback;
    }

    /// <summary>
    /// 显示视频
    /// </summary>
    public void ShowAD(AdScene adScene)
    {
        if (m_adScenes.ContainsKey(adScene))
        {
            // CouldShowAd checks whether an ad for that scene id is ready now; if not, the failure
            // is reported at once instead of waiting.
            if (TGSDK.CouldShowAd(m_adScenes[adScene]))
            {
                TGSDK.ShowAd(m_adScenes[adScene]);
                return;
            }
            // This path raises OnAdFailed and reports Failed to GameDataManager, so
            // Advertising's callback is called.
            Debugger.LogError("[devC] TGSDK Ad Scene {0} is not Ready!", m_adScenes[adScene]);
            GameSystem.EventMgr.TriggerEvent(new GameEvent(EEventType.OnAdFailed));
            // Here the reported name is the SDK's name for the id; in the branch below no id
            // exists, so the enum name is reported instead.
            UnitySingleton<GameDataManager>.Instance.AdFinished("Failed", TGSDK.GetSceneNameById(m_adScenes[adScene]));
        }
        else
        {
            Debugger.LogError("[devC] TGSDK Ad Scene {0} had not SceneID!", adScene);
            GameSystem.EventMgr.TriggerEvent(new GameEvent(EEventType.OnAdFailed));
            UnitySingleton<GameDataManager>.Instance.AdFinished("Failed", adScene.ToString());
        }
        
    }

    //+++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++
    private void PreloadAdFailedCallback(string error)
    {
        Debugger.LogWarning("[devA] PreloadAdFailedCallback msg {0}", error);
        // Each preload failure starts a new preload right away, so preloading repeats until one
        // succeeds.
        TGSDK.PreloadAd();
    }

    private void AdShowFailedCallback(string scene, string name, string error)
    {
        Debugger.LogWarning("[devA] AdShowFailedCallback scene {0}, name {1}, msg {2}", scene, name, error);
        GameSystem.EventMgr.TriggerEvent(new GameEvent(EEventType.OnAdFailed));
        UnitySingleton<GameDataManager>.Instance.AdFinished("Failed", name);
    }

    private void AdCloseCallback(string scene, string name, bool award)
    {
        // award tells a watched-through close from an early one; only a rewarded close counts as
        // finished.
        if (award)
        {
            GameSystem.EventMgr.TriggerEvent(new GameEvent(EEventType.OnAdFinished));
            UnitySingleton<GameDataManager>.Instance.AdFinished("Finished", name);
        }
        else
        {
            GameSystem.EventMgr.TriggerEvent(new GameEvent(EEventType.OnAdSkip));
            UnitySingleton<GameDataManager>.Instance.AdFinished("Skipped", name);
        }
    }
}
