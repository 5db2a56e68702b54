using System;
using System.IO;
using ProtoBuf.Meta;

/// <summary>
/// File helpers for the game's own data files.
/// </summary>
public static class FileEx
{
    /// <summary>
    /// Opens a file to read; null when it does not exist.
    /// </summary>
    public static Stream OpenRead(string path)
    {
        if (!File.Exists(path))
        {
            return null;
        }
        return File.OpenRead(path);
    }

    /// <summary>
    /// Writes obj to path in the protobuf form that TelmeDexSerializer reads back. Returns false, and logs, when
    /// the file cannot be written.
    /// </summary>
    public static bool SaveAsset<T>(string path, T obj)
    {
        try
        {
            string directory = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(directory))
            {
                Directory.CreateDirectory(directory);
            }
            using (FileStream file = File.Create(path))
            {
                RuntimeTypeModel.Default.Serialize(file, obj);
            }
            return true;
        }
        catch (Exception e)
        {
            Debugger.LogError("[dev] save {0} failed: {1}", path, e.Message);
            return false;
        }
    }
}
