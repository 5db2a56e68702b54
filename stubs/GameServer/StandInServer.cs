// Stand-in for the game's server, which is not rebuilt here: a TCP server on 127.0.0.1 that reads the
// game's frames (a 12-byte little-endian head: body length, command id, sequence; then the body, a
// protobuf CSMsgReqBody ciphered as the game ciphers it) and answers each request with the reply its
// handler waits for. The answers are made by the Handle methods of Handlers (one file per part of the
// game), from the values in the request; a request with no Handle method gets no answer.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using csproto;
using ProtoBuf;

public partial class Handlers
{
}

public class StandInServer : IDisposable
{
    const string Key = "This is a key";

    static readonly Dictionary<Type, MethodInfo> s_handlers = typeof(Handlers)
        .GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
        .Where(m => m.Name == "Handle" && m.GetParameters().Length == 1)
        .ToDictionary(m => m.GetParameters()[0].ParameterType);

    readonly TcpListener m_listener;
    readonly List<TcpClient> m_clients = new List<TcpClient>();

    /// <summary>Every request received, in order.</summary>
    public readonly List<object> Requests = new List<object>();

    public int Port { get { return ((IPEndPoint)m_listener.LocalEndpoint).Port; } }

    /// <summary>Listens on 127.0.0.1 at the port (0: any free one).</summary>
    public StandInServer(int port)
    {
        m_listener = new TcpListener(IPAddress.Loopback, port);
        m_listener.Start();
        new Thread(Accept) { IsBackground = true }.Start();
    }

    void Accept()
    {
        try
        {
            while (true)
            {
                TcpClient client = m_listener.AcceptTcpClient();
                lock (m_clients) m_clients.Add(client);
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }
        catch (SocketException)
        {
        }
        catch (ObjectDisposedException)
        {
        }
    }

    void Serve(TcpClient client)
    {
        try
        {
            NetworkStream stream = client.GetStream();
            var reader = new BinaryReader(stream);
            while (true)
            {
                uint length = reader.ReadUInt32();
                int cmdId = reader.ReadInt32();
                uint seq = reader.ReadUInt32();
                byte[] body = reader.ReadBytes((int)length);
                NetThread.Cipher(ref body, Key);
                CSMsgReqBody envelope;
                try
                {
                    envelope = Serializer.Deserialize<CSMsgReqBody>(new MemoryStream(body));
                }
                catch (Exception)
                {
                    // A body that fails to decode (protobuf-net throws several kinds): its frame is dropped, and the server goes on serving.
                    continue;
                }
                object request = Member(envelope, cmdId);
                if (request == null) continue;
                lock (Requests) Requests.Add(request);
                MethodInfo handle;
                if (!s_handlers.TryGetValue(request.GetType(), out handle)) continue;
                object replies = handle.Invoke(null, new[] { request });
                foreach (object reply in replies as object[] ?? new[] { replies })
                {
                    if (reply != null) Send(stream, reply, seq);
                }
            }
        }
        catch (IOException)
        {
        }
        catch (ObjectDisposedException)
        {
        }
    }

    /// <summary>The request the envelope carries under the command id (its member's tag).</summary>
    static object Member(CSMsgReqBody envelope, int cmdId)
    {
        foreach (PropertyInfo p in typeof(CSMsgReqBody).GetProperties())
        {
            ProtoMemberAttribute tag = p.GetCustomAttribute<ProtoMemberAttribute>();
            if (tag != null && tag.Tag == cmdId) return p.GetValue(envelope);
        }
        return null;
    }

    static void Send(NetworkStream stream, object reply, uint seq)
    {
        var envelope = new CSMsgResBody();
        typeof(CSMsgResBody).GetProperties().First(p => p.PropertyType == reply.GetType()).SetValue(envelope, reply);
        var ms = new MemoryStream();
        Serializer.Serialize(ms, envelope);
        byte[] body = ms.ToArray();
        NetThread.Cipher(ref body, Key);
        var frame = new MemoryStream();
        var writer = new BinaryWriter(frame);
        writer.Write((uint)body.Length);
        writer.Write(reply.GetType().GetProtocolID());
        writer.Write(seq);
        writer.Write(body);
        lock (stream) stream.Write(frame.ToArray(), 0, (int)frame.Length);
    }

    public void Dispose()
    {
        m_listener.Stop();
        lock (m_clients) foreach (TcpClient client in m_clients) client.Close();
    }

    /// <summary>Runs the server at the port given (default: the one the login SDK hands over) until killed.</summary>
    static void Main(string[] args)
    {
        using (var server = new StandInServer(args.Length > 0 ? int.Parse(args[0]) : GameLogin.ServerPort))
        {
            Console.WriteLine("game server stand-in on 127.0.0.1:" + server.Port);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
