/*
 * Holds GameSaver's shared state and the codec it uses: EncryptedFile writes an object graph as a
 * BinaryFormatter stream passed through a DES CryptoStream and reads it back the same way. Save
 * and Load share one static key and IV, so a file reads back only with the pair it was written
 * with.
 */
using System.IO;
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
    public static readonly byte[] key = { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08 };
    public static readonly byte[] iv = { 0x08, 0x07, 0x06, 0x05, 0x04, 0x03, 0x02, 0x01 };

    static public void Save<T>(T toSerialize, string path)
    {
        // File.Create replaces any existing save rather than appending to it.
        using (FileStream fileStream = File.Create(path))
        {
            DESCryptoServiceProvider cryptic = new DESCryptoServiceProvider();
            ICryptoTransform ict = cryptic.CreateEncryptor(key, iv);

            using (CryptoStream crypto = new CryptoStream(fileStream, ict, CryptoStreamMode.Write))
            {
                BinaryFormatter binFormatter = new BinaryFormatter();
                binFormatter.Serialize(crypto, toSerialize);

                // Writes the last padded DES block before the streams close.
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
                object obj = binFormatter.Deserialize(crypto);
                // A file holding another type throws InvalidCastException here; this and any
                // decrypt or deserialize error propagate to GameSaver.Load, which catches them.
                return (T)obj;
            }
        }
    }
}
