/*
 * Writes any serializable object to a file as BinaryFormatter output encrypted with DES, and reads
 * it back; the GameSaver part only holds save settings. Load decrypts with the same static key and
 * IV that Save encrypts with, and SaveBinder checks each type named in the stream before it is
 * created.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;

public partial class GameSaver
{
    public static string g_identifier = "SaveData";

    public ObjPlayer Recoder
    {
        get; set;
    }

    public static string m_savePath;

    private bool m_isLoad = false;
}

public class EncryptedFile
{
    /// <summary>
    /// Save and Load share these, so changing either leaves files written earlier unreadable.
    /// </summary>
    public static readonly byte[] key = { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08 };
    public static readonly byte[] iv = { 0x08, 0x07, 0x06, 0x05, 0x04, 0x03, 0x02, 0x01 };

    static public void Save<T>(T toSerialize, string path)
    {
        using (FileStream fileStream = File.Create(path))
        {
            DESCryptoServiceProvider cryptic = new DESCryptoServiceProvider();
            ICryptoTransform ict = cryptic.CreateEncryptor(key, iv);

            using (CryptoStream crypto = new CryptoStream(fileStream, ict, CryptoStreamMode.Write))
            {
                BinaryFormatter binFormatter = new BinaryFormatter();
                binFormatter.Serialize(crypto, toSerialize);

                // Writes the final padded block before the stream closes, because the decryptor in
                // Load needs that padding to finish reading.
                crypto.FlushFinalBlock();
            }
        };
    }

    static public T Load<T>(string path)
    {
        using (FileStream fileStream = File.OpenRead(path))
        {
            DESCryptoServiceProvider cryptic = new DESCryptoServiceProvider();
            ICryptoTransform ict = cryptic.CreateDecryptor(key, iv);
            using (CryptoStream crypto = new CryptoStream(fileStream, ict, CryptoStreamMode.Read))
            {
                BinaryFormatter binFormatter = new BinaryFormatter();
                binFormatter.Binder = new SaveBinder();
                object obj = binFormatter.Deserialize(crypto);
                // The cast throws InvalidCastException when the file holds a type other than T.
                return (T)obj;
            }
        }
    }
}

/// <summary>
/// Lets a save file make only what a save holds: the game's own classes and the system's values,
/// arrays and generic collections of them. Any other type in the file stops the load.
/// </summary>
public class SaveBinder : SerializationBinder
{
    public override Type BindToType(string assemblyName, string typeName)
    {
        // Type.GetType returns null for a name it can't resolve, and that fails the load the same
        // way as a refused type.
        Type type = Type.GetType(string.Format("{0}, {1}", typeName, assemblyName));
        if (type == null || !IsSaveType(type))
        {
            throw new SerializationException(string.Format("{0} is not a save type", typeName));
        }
        return type;
    }

    static bool IsSaveType(Type type)
    {
        if (type.IsArray)
        {
            // Arrays are judged by their element type, so int[][] passes because int is primitive.
            return IsSaveType(type.GetElementType());
        }
        if (type.IsGenericType && !type.IsGenericTypeDefinition)
        {
            // A closed generic type passes only if its definition and all of its arguments pass,
            // so List<string> passes and List<Stream> fails on Stream.
            return IsSaveType(type.GetGenericTypeDefinition()) && Array.TrueForAll(type.GetGenericArguments(), IsSaveType);
        }
        // The game's own classes are those in the same assembly as EncryptedFile.
        return type.Assembly == typeof(EncryptedFile).Assembly || type.IsPrimitive || type == typeof(string)
            || type == typeof(DateTime) || type.Namespace == "System.Collections.Generic";
    }
}
