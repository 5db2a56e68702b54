// Stand-in for Unity's Resources/TextAsset: assets are files under Application.dataPath + "/Resources".
using System.IO;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly byte[] m_bytes;
        public TextAsset(byte[] bytes) { m_bytes = bytes; }
        public byte[] bytes { get { return m_bytes; } }
        public string text { get { return System.Text.Encoding.UTF8.GetString(m_bytes); } }
    }

    public static class Resources
    {
        /// <summary>The file that stands for the asset at path (no extension), or null.</summary>
        public static string FindFile(string path)
        {
            string full = Path.Combine(Application.dataPath, "Resources", path.Replace('\\', '/'));
            string dir = Path.GetDirectoryName(full), name = Path.GetFileName(full);
            if (!Directory.Exists(dir)) return null;
            foreach (string f in Directory.GetFiles(dir, name + ".*"))
                if (Path.GetFileNameWithoutExtension(f) == name) return f;
            return null;
        }

        public static Object Load(string path)
        {
            string file = FindFile(path);
            if (file == null) return null;
            string ext = Path.GetExtension(file);
            if (ext == ".bytes" || ext == ".txt" || ext == ".json" || ext == ".xml" || ext == ".csv")
                return new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileNameWithoutExtension(file) };
            return null;
        }
    }
}
