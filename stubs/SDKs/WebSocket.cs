// Stand-in for the WebSocket client class the game's WebSocket connection uses (a plugin not in the sources), over
// System.Net.WebSockets.ClientWebSocket: it connects on creation and reports the outcome through the callback;
// Send queues a binary message, Recv hands over the next whole message received (null when none has come).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.WebSockets;
using System.Threading;
using System.Threading.Tasks;

public class WebSocket
{
    readonly ClientWebSocket m_socket = new ClientWebSocket();
    readonly CancellationTokenSource m_cancel = new CancellationTokenSource();
    readonly Queue<byte[]> m_received = new Queue<byte[]>();
    readonly object m_sendLock = new object();
    Task m_sending = Task.CompletedTask;

    public WebSocket(Uri url, Action<bool, string> callback)
    {
        Task.Run(async () =>
        {
            try
            {
                await m_socket.ConnectAsync(url, m_cancel.Token);
            }
            catch (Exception e)
            {
                if (callback != null) callback(false, e.Message);
                return;
            }
            if (callback != null) callback(true, null);
            await ReceiveLoop();
        });
    }

    async Task ReceiveLoop()
    {
        var buffer = new byte[8192];
        var message = new MemoryStream();
        try
        {
            while (m_socket.State == WebSocketState.Open)
            {
                WebSocketReceiveResult result = await m_socket.ReceiveAsync(new ArraySegment<byte>(buffer), m_cancel.Token);
                if (result.MessageType == WebSocketMessageType.Close)
                {
                    await m_socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, null, CancellationToken.None);
                    break;
                }
                message.Write(buffer, 0, result.Count);
                if (result.EndOfMessage)
                {
                    lock (m_received) m_received.Enqueue(message.ToArray());
                    message.SetLength(0);
                }
            }
        }
        catch (Exception)
        {
            // the connection is gone: IsConnection() now answers false
        }
    }

    public void Send(byte[] buffer)
    {
        byte[] data = (byte[])buffer.Clone();
        lock (m_sendLock)
        {
            m_sending = m_sending.ContinueWith(_ => m_socket.SendAsync(new ArraySegment<byte>(data), WebSocketMessageType.Binary, true, m_cancel.Token)).Unwrap();
        }
    }

    public byte[] Recv()
    {
        lock (m_received)
        {
            return m_received.Count == 0 ? null : m_received.Dequeue();
        }
    }

    public bool IsConnection()
    {
        return m_socket.State == WebSocketState.Open;
    }

    public void Close()
    {
        try
        {
            m_socket.CloseAsync(WebSocketCloseStatus.NormalClosure, null, CancellationToken.None).Wait(1000);
        }
        catch (Exception)
        {
        }
        m_cancel.Cancel();
    }
}
