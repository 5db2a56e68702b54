using System;
using System.IO;
using System.Reflection;
using UnityEngine;

namespace Game.Tests
{
    static class Fresh
    {
        /// <summary>A clean engine (frames unpaced) and game, with its save and prefs in a folder of the test's own (a new temp one
        /// unless given). The game keeps its systems and some plain singletons in statics, as GameRoot lives as long as
        /// the program in Unity; a new GameRoot needs them looked up or made again.</summary>
        public static void Game(string folder = null)
        {
            Application.persistentDataPath = folder ?? Directory.CreateTempSubdirectory().FullName;
            EngineLoop.Reset();
            EngineLoop.FrameSleepMilliseconds = 0;
            foreach (FieldInfo f in typeof(GameSystem).GetFields(BindingFlags.Static | BindingFlags.NonPublic))
                f.SetValue(null, null);
            foreach (Type t in new[] { typeof(LoginBase), typeof(PayBase), typeof(GameSaver), typeof(GamePlayer) })
                typeof(Singleton<>).MakeGenericType(t).GetField("_instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            // the login SDK lives as long as the program too: answers still pending for the last game are dropped
            const BindingFlags sdk = BindingFlags.Static | BindingFlags.NonPublic;
            ((System.Collections.IList)typeof(GameLogin).GetField("s_pending", sdk).GetValue(null)).Clear();
            typeof(GameLogin).GetField("s_login", sdk).SetValue(null, null);
            foreach (string store in new[] { "m_StoreController", "m_StoreExtensionProvider" })
                typeof(Purchaser).GetField(store, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        }
    }
}
