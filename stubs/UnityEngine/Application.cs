// Stand-in for Unity's Application: paths (dataPath = the repository's Assets folder; persistentDataPath = a writable
// folder outside the repository), platform and language, and Quit (which asks the EngineLoop to stop).
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11,
        LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17
    }

    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese,
        Finnish, French, German, Greek, Hebrew, Icelandic = 19, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian,
        Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish,
        Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown, Hungarian = 18
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        /// <summary>Every Debug message, on the thread that logged it (tests may listen for errors and exceptions).</summary>
        public static event LogCallback logMessageReceived;
        internal static void RaiseLog(string condition, string stackTrace, LogType type) { logMessageReceived?.Invoke(condition, stackTrace, type); }

        static string s_dataPath, s_persistentDataPath, s_temporaryCachePath;

        /// <summary>The game's Assets folder: the nearest "Assets" folder above the program, unless set.</summary>
        public static string dataPath
        {
            get
            {
                if (s_dataPath == null)
                {
                    for (var d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
                        if (Directory.Exists(Path.Combine(d.FullName, "Assets"))) { s_dataPath = Path.Combine(d.FullName, "Assets"); break; }
                    if (s_dataPath == null) s_dataPath = Path.Combine(Directory.GetCurrentDirectory(), "Assets");
                }
                return s_dataPath;
            }
            // Unity's dataPath is read-only; here a value that is set wins over the folder search
            // above, and the same holds for persistentDataPath and temporaryCachePath.
            set { s_dataPath = value; }
        }
        public static string streamingAssetsPath { get { return dataPath + "/StreamingAssets"; } }

        /// <summary>A writable folder outside the repository (the user's local application data, else the temp folder),
        /// unless set; created on first use.</summary>
        public static string persistentDataPath
        {
            get
            {
                if (s_persistentDataPath == null)
                {
                    string root = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                    if (string.IsNullOrEmpty(root)) root = Path.GetTempPath();
                    s_persistentDataPath = Path.Combine(root, companyName, productName);
                }
                Directory.CreateDirectory(s_persistentDataPath);
                return s_persistentDataPath;
            }
            set { s_persistentDataPath = value; }
        }
        public static string temporaryCachePath
        {
            get
            {
                if (s_temporaryCachePath == null) s_temporaryCachePath = Path.Combine(Path.GetTempPath(), companyName, productName);
                Directory.CreateDirectory(s_temporaryCachePath);
                return s_temporaryCachePath;
            }
            set { s_temporaryCachePath = value; }
        }

        public static string companyName { get; set; } = "DefaultCompany";
        public static string productName { get; set; } = "Game";
        public static string version { get; set; } = "1.0";
        public static string identifier { get; set; } = "com.DefaultCompany.Game";
        /// <summary>
        /// This is a fixed string, where Unity reports the version of the engine that is running.
        /// </summary>
        public static string unityVersion { get { return "2019.4.0f1"; } }
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.WindowsPlayer;
        /// <summary>From the current UI culture, unless set.</summary>
        public static SystemLanguage systemLanguage { get; set; } = LanguageOf(System.Globalization.CultureInfo.CurrentUICulture.Name);
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static bool isPlaying { get; internal set; } = true;
        /// <summary>
        /// Always false; Unity returns true when the game runs inside the Editor.
        /// </summary>
        public static bool isEditor { get { return false; } }
        public static bool isMobilePlatform { get { return platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer; } }
        /// <summary>
        /// Always true; Unity reports whether the player window has focus.
        /// </summary>
        public static bool isFocused { get { return true; } }
        public static bool runInBackground { get; set; }
        public static int targetFrameRate { get; set; } = -1;

        static SystemLanguage LanguageOf(string culture)
        {
            string c = culture.ToLowerInvariant();
            if (c.StartsWith("zh")) return c.Contains("hant") || c.EndsWith("tw") || c.EndsWith("hk") || c.EndsWith("mo") ? SystemLanguage.ChineseTraditional : SystemLanguage.ChineseSimplified;
            // Only seven language codes plus Chinese are mapped. Any other culture, such as it-IT,
            // gives Unknown, where Unity reports the system's language.
            switch (c.Split('-')[0])
            {
                case "en": return SystemLanguage.English;
                case "ja": return SystemLanguage.Japanese;
                case "ko": return SystemLanguage.Korean;
                case "fr": return SystemLanguage.French;
                case "de": return SystemLanguage.German;
                case "es": return SystemLanguage.Spanish;
                case "ru": return SystemLanguage.Russian;
                default: return SystemLanguage.Unknown;
            }
        }

        /// <summary>Asks the player to quit: the current EngineLoop frame ends with EngineLoop.Quit().</summary>
        public static void Quit() { EngineLoop.QuitRequested = true; }
        /// <summary>
        /// The exit code is dropped; Unity's Quit(int) hands it to the operating system as the
        /// process exit code.
        /// </summary>
        public static void Quit(int exitCode) { Quit(); }
        /// <summary>There is no browser: the URL is logged.</summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
    }
}
