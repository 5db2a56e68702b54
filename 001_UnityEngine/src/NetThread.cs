using System.IO;
using System.Net.Sockets;
using System.Threading;

/// <summary>
/// A thread working on the connection's stream until its terminate flag is set. Bodies on the wire
/// are ciphered with RC4 when GS_CLIENT_ENCRYPT is 1.
/// </summary>
public abstract class NetThread
{
    protected const int GS_CLIENT_ENCRYPT = 1;
    protected const string key = "This is a key";

    protected NetworkStream NetStream;
    protected BinaryWriter Writer;

    Thread m_thread;
    volatile bool m_terminate;

    protected NetThread(NetworkStream stream)
    {
        NetStream = stream;
        Writer = new BinaryWriter(stream);
    }

    protected abstract void Main();

    public void Run()
    {
        m_thread = new Thread(Main);
        m_thread.IsBackground = true;
        m_thread.Start();
    }

    public bool IsTerminateFlagSet()
    {
        return m_terminate;
    }

    public void SetTerminateFlag()
    {
        m_terminate = true;
    }

    public void WaitTermination()
    {
        if (m_thread != null)
        {
            m_thread.Join();
        }
    }

    /// <summary>
    /// RC4 with the ASCII bytes of the key; the same call ciphers and deciphers.
    /// </summary>
    public static void Cipher(ref byte[] bytes, string skey)
    {
        byte[] pwd = System.Text.Encoding.ASCII.GetBytes(skey);
        byte[] box = new byte[256];
        for (int i = 0; i < 256; i++)
        {
            box[i] = (byte)i;
        }
        for (int i = 0, j = 0; i < 256; i++)
        {
            j = (j + box[i] + pwd[i % pwd.Length]) % 256;
            byte tmp = box[i];
            box[i] = box[j];
            box[j] = tmp;
        }
        for (int i = 0, a = 0, b = 0; i < bytes.Length; i++)
        {
            a = (a + 1) % 256;
            b = (b + box[a]) % 256;
            byte tmp = box[a];
            box[a] = box[b];
            box[b] = tmp;
            bytes[i] ^= box[(box[a] + box[b]) % 256];
        }
    }
}
