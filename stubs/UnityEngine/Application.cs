// Stand-in for UnityEngine.Application.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        static string s_dataPath;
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
            set { s_dataPath = value; }
        }
    }
}
