// Stand-in for the TGSDK ad mediation SDK (namespace Together): there is no ad network here. Ads are always
// ready; ShowAd plays the ad to its end at once and reports it as the SDK does, through AdCloseCallback with the
// award granted. Nothing is ever charged.
using System;
using UnityEngine;

namespace Together
{
    public static class TGSDK
    {
        public static Action<string> PreloadAdFailedCallback;
        public static Action<string, string, string> AdShowFailedCallback;
        public static Action<string, string, bool> AdCloseCallback;

        static bool s_initialized;

        public static void SetDebugModel(bool debug) { }

        public static void Initialize(string appId)
        {
            s_initialized = true;
            Debug.Log("[TGSDK] initialize " + appId);
        }

        public static void PreloadAd() { }

        public static bool CouldShowAd(string sceneId) { return s_initialized; }

        /// <summary>The SDK knows scenes only by their id here.</summary>
        public static string GetSceneNameById(string sceneId) { return sceneId; }

        public static void ShowAd(string sceneId)
        {
            if (!s_initialized)
            {
                if (AdShowFailedCallback != null) AdShowFailedCallback(sceneId, GetSceneNameById(sceneId), "TGSDK not initialized");
                return;
            }
            Debug.Log("[TGSDK] ad played " + sceneId);
            if (AdCloseCallback != null) AdCloseCallback(sceneId, GetSceneNameById(sceneId), true);
        }
    }
}
