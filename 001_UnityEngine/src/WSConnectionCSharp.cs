/*
 * Maintains a WebSocket client connection that queues outgoing protobuf requests, frames them with
 * a header and an optional symmetric cipher, and turns incoming frames into responses raised as
 * network events. Update is the per-frame driver: it advances the connection state machine, sends
 * at most one queued message, reads at most one frame, then calls SendHello. ConnectServer starts
 * a socket and stores a callback that UpdateNetState later invokes with the outcome. On a lost
 * connection it makes up to ten reconnect attempts, spaced delayConnectionTime seconds apart,
 * before giving up.
 */
using System;
using System.Text;

using csproto;

using System.Net.Sockets;
using System.IO;
using ProtoBuf;

using UnityEngine;

public class WSConnectionCSharp : NetConnectionBase
{
    /// <summary>
    /// Invoked with ConnectionStatus cast to int when a connect or reconnect succeeds or finally
    /// fails; CloseConnect(true) clears it, but retries keep it.
    /// </summary>
    private ConnectCallBack m_connetCallback        = null;
    private WebSocket WS;
    private String m_ip = "1.2.3.4";
    private int m_port;
    /// <summary>
    /// Reconnect attempts left; reset to 10 by ConnectServer and by every successful connection,
    /// and reduced by one per attempt.
    /// </summary>
    private int m_retryTimes                        = 10;
    private float delayConnectionTime               = 10;

    /// <summary>
    /// Time.time of the last disconnect or retry attempt; the ReTry state waits delayConnectionTime
    /// seconds past this value.
    /// </summary>
    private float disconnnectTime                   = 0;
    /// <summary>
    /// When 1, bodies are ciphered both when sent and when received, so both ends must use the same
    /// setting and key.
    /// </summary>
    private int GS_CLIENT_ENCRYPT                   = 1;//加密开关

    /// <summary>
    /// Set from the socket result by CallBackMethod and to ReConnSuccess before each retry;
    /// reported to the callback once the socket is seen open.
    /// </summary>
    private ConnectionStatus m_connStatus           = ConnectionStatus.ConnSuccess;

    /// <summary>
    /// Only enqueues the request; UpdateSendMsg transmits it on a later Update. While disconnected
    /// the message is dropped rather than queued.
    /// </summary>
    public override void SendMsg(CSMsgReqBody msg, int iCmdId, uint iSeqID = 0)
    {
        if (!IsConnected())
        {
            Debugger.LogWarning("无法进入游戏，没有网络.");
            return;
        }

        CSMsgRequest protoData  = new CSMsgRequest();
        protoData.Head.CmdID    = iCmdId;

        // A zero id means the connection's own MsgSeq is used; any other value is sent as given.
        if (iSeqID == 0)
        {
            protoData.Head.MsgSeq = MsgSeq;
        }
        else
        {
            protoData.Head.MsgSeq = iSeqID;
        }

        protoData.Body = msg;

        lock (m_CSMsgCToSend)
        {
            m_CSMsgCToSend.Add(protoData);
        }
    }

    /// <summary>
    /// Takes one message per call, first in first out, so five queued messages need five updates.
    /// </summary>
    private void UpdateSendMsg()
    {
        if (IsConnected() && m_CSMsgCToSend.Count > 0)
        {
            CSMsgRequest csMsg = null;
            csMsg = m_CSMsgCToSend[0];
            m_CSMsgCToSend.RemoveAt(0);

            if (csMsg == null)
                return;

            MemoryStream csStream = new MemoryStream();
            // Only the body is serialized here; the head is encoded afterwards so that PkgLength
            // can hold the final ciphered body size.
            ProtoBuf.Serializer.Serialize(csStream, csMsg.Body);
            long tempByte = csStream.Length;

            try {
                byte[] sendTempID   = new byte[tempByte];
                csStream.Position = 0;
                csStream.Read(sendTempID, 0, sendTempID.Length);
                if (GS_CLIENT_ENCRYPT.Equals(1))
                {
                    Cipher(ref sendTempID, "This is a key");
                }
                int dataLen = sendTempID.Length;
                // The receiving side reads PkgLength to find where the body ends after the header.
                csMsg.Head.PkgLength = (uint)dataLen;
                byte[] headData = csMsg.Head.ToByte();
                // Frame is header bytes followed by body bytes; a 12-byte header and a 30-byte
                // body give a 42-byte frame.
                byte[] csMsgWriteData = new byte[dataLen + headData.Length];
                Buffer.BlockCopy(headData, 0, csMsgWriteData, 0, headData.Length);
                Buffer.BlockCopy(sendTempID, 0, csMsgWriteData, headData.Length, sendTempID.Length);
                WS.Send(csMsgWriteData);                
            }
            catch
            {
                Debug.LogError("eee");
            }
        }
    }

    private void UpdateReceiveMsg()
    {
        if (IsConnected())         
        {
            // A null result means no frame is waiting, and nothing happens this update.
            byte[] recvMsg = WS.Recv();
            if (recvMsg == null)
                return;
            Debugger.Log("fffffUpdateReceiveMsg");
            int headLen = 12;
            byte[] headByte = new byte[headLen];
            Array.Copy(recvMsg, headByte, headByte.Length);
            CSMsgHead head = new CSMsgHead();
            int unpackResult = head.unpack(headByte, Consts.CS_PROTO_VERSION);//解包包头
            if (unpackResult != 0)
            {
                Debugger.LogError("cmdid = " + head.CmdID.ToString());
                Debugger.LogError("CNetSysScan packet Head error: " + unpackResult);
            }

            int bodyLen = (int)head.PkgLength;
            // A frame shorter than 12 plus PkgLength is dropped; bytes past the body are ignored.
            if (recvMsg.Length < headLen + bodyLen)
            {
                Debugger.LogError("what");
                return;
            }
            MemoryStream recvStream = new MemoryStream(recvMsg, headLen, bodyLen);
            // Copies only the bodyLen bytes after the header, so the cipher works on the body
            // alone.
            byte[] temp = recvStream.ToArray();
            if (GS_CLIENT_ENCRYPT.Equals(1))
            {
                // The cipher XORs with a keystream rebuilt from the key, so applying it again with
                // the same key restores the plaintext.
                Cipher(ref temp, "This is a key");
            }
            recvStream = new MemoryStream(temp);

            CSMsgResBody body   = null;
            try {
                // A body that fails to deserialize is logged and the whole frame is discarded.
                body            = ProtoBuf.Serializer.Deserialize<CSMsgResBody>(recvStream);   
            }
           catch(Exception e)
           {
                Debugger.LogError("cmdid = " + head.CmdID.ToString());
                Debugger.LogError("CNetSys:scan packet body error:" + e.Message);
                Debugger.LogError("CNetSys:scan packet body error:" + e.StackTrace);
                if (e.InnerException != null)
                {
                    Debugger.LogError("CNetSys:scan packet body error:" + e.InnerException.Message);
                }
                return;
           }

            CSMsgResponse msg = new CSMsgResponse();
            msg.Head          = head;
            msg.Body          = body;

            var net                 = GameSystem.EventMgr;
            Debugger.LogError(" {0} {1} {2}", net == null, msg.Head.CmdID, msg.Body.Hello == null);
            if (net != null)
            {
                // Listeners are matched by command id and receive the full response, head
                // included.
                net.TriggerEvent(new NetEvent(msg.Head.CmdID, msg));
            }
        }
    }

    /// <summary>
    /// Three loops: fill Box with 0 to 255 and repeat the key bytes across Key (for a 5-byte key,
    /// Key[7] is pwd[2]); permute Box driven by Key; then for each input byte, advance two indices,
    /// swap, and XOR the byte in place with the Box entry they select. The state is rebuilt on
    /// every call, so each message starts from the beginning of the keystream.
    /// </summary>
    private void Cipher(ref byte[] bytes, string skey)
    {
        byte[] pwd      = System.Text.Encoding.ASCII.GetBytes(skey);
        byte[] Box      = new byte[256];
        byte[] Key      = new byte[256];        
        for (int i = 0; i < 256; i++)
        {
            Box[i]      = (byte)(i);   
            Key[i]      = pwd[i % pwd.GetLength(0)];
        }
        int j           = 0;
        for (int i = 0; i < 256; i++)
        {
            j           = (j + Box[i] + Key[i]) % 256;           
            byte tmp    = Box[i];
            Box[i]      = Box[j];
            Box[j]      = tmp;            
        }
        int a   = 0, b = 0;
         for (int i = 0; i < bytes.GetLength(0); i++)
        {
            a           = (a + 1) % 256;
            b           = (b + Box[a]) % 256;            
            byte tmp    = Box[a];
            Box[a]      = Box[b];
            Box[b]      = tmp;
            int tmpByte = (Box[a] + Box[b]) % 256;
            bytes[i]    = (byte)(bytes[i] ^ Box[tmpByte])        ;
         }       
    }

    public override bool IsConnected()
    {
        if (WS == null)
            return false;

        return WS.IsConnection();
    }

    /// <summary>
    /// Raises NetDisconnected and records the time even when there is no socket to close.
    /// </summary>
    public override void Disconnect()
    {
        if (WS != null)
        {
            CloseConnect(true);
        }
        disconnnectTime     = Time.time;
        GameSystem.EventMgr.TriggerEvent(new SysEvent(EEventType.NetDisconnected, NetType, null));
    }

    public override void ConnectServer(string ip, int port, ConnectCallBack ConnetCallback)
    {
        // Runs first so the previous socket and callback are discarded before the new ones are
        // stored.
        Disconnect();
        m_connetCallback    = ConnetCallback;
        m_ip                = ip;
        m_port              = port;
        m_retryTimes        = 10;
        ServerConnecting();
        Debugger.Log("ConnectServer IP = {0}; Port ={1}", m_ip, m_port);
    }

    private void ServerConnecting()
    {
        // Connection completes asynchronously; UpdateNetState notices it through IsConnected. A
        // SetupGame object must exist in the scene to start the socket.
        WS = new WebSocket(new Uri(string.Format("ws://{0}:{1}", m_ip, m_port)), CallBackMethod);
        UnityEngine.Object.FindObjectOfType<SetupGame>().StartWebSocket(WS);
        NetState            = ENetStateType.Connecting;
    }

    private void SetTerminateFlag()
    {
    }

    private void WaitTermination()
    {
    }

    private void StartReceiveThread()
    {
    }

    private void StartSendThread()
    {
    }

    /// <summary>
    /// RetryConnect passes false so the caller's callback survives across reconnect attempts.
    /// </summary>
    private void CloseConnect(bool clearCallback = true)
    {
        if (WS == null)
        {
            return;
        }

        SetTerminateFlag();
        WaitTermination();
        if (WS.IsConnection())
        {
            WS.Close();
        }

        WS              = null;
        if (clearCallback)
        {
            m_connetCallback            = null;
        }
    }

    /// <summary>
    /// Only records the result; the callback is invoked later from UpdateNetState, on the main
    /// update.
    /// </summary>
    private void CallBackMethod(bool res, string errorMsg)
    {
        if (res)
        {
            m_connStatus = ConnectionStatus.ConnSuccess;
        }
        else
        {
            m_connStatus = ConnectionStatus.ConnFailure;
        }
    }

    public override void Update()
    {
        base.Update();
        UpdateNetState();
        UpdateSendMsg();
        UpdateReceiveMsg();
        SendHello();
    }

    void UpdateNetState()
    {
        if (WS == null)
        {
            return;
        }
        // After a retry m_connStatus is ReConnSuccess, so the callback reports that value and
        // ReconnectFinish is also raised; the status then returns to ConnSuccess.
        if (NetState == ENetStateType.Connecting && IsConnected())
        {
            if (m_connetCallback != null)
            {
                m_connetCallback((int)m_connStatus);
            }
            if (m_connStatus == ConnectionStatus.ReConnSuccess)
            {
                GameSystem.EventMgr.TriggerEvent(new GameEvent(EEventType.ReconnectFinish));
            }
            m_connStatus    = ConnectionStatus.ConnSuccess;
            m_retryTimes    = 10;
            NetState        = ENetStateType.Connected;
            Debugger.Log("Net Connected!!!!!!" );
        }
        else if (NetState == ENetStateType.ConnectServerError)
        {
            if (m_connetCallback != null)
            {
                m_connStatus    = ConnectionStatus.ConnFailure;
                m_connetCallback((int)m_connStatus);
            }
            
            NetState                = ENetStateType.DisConnected;
        }
        else if (NetState == ENetStateType.Connected && !IsConnected())
        {
            GameSystem.EventMgr.TriggerEvent(new GameEvent(EEventType.ReconnectStart)); 
            NetState                = ENetStateType.ReTry;
        }
        else if (NetState == ENetStateType.DisConnected)
        {
            NetState                = ENetStateType.ReTry;
        }
        else if (NetState == ENetStateType.ReTry)
        {
            // With delay 10 and a disconnect at t=100, the first attempt happens at t≥110 and
            // later ones 10 seconds after each previous attempt.
            if ((Time.time - disconnnectTime) < delayConnectionTime)
            {
                return;
            }
            disconnnectTime         = Time.time;
            // Ten attempts are made; the eleventh time ReTry is reached, the callback gets
            // ConnFailure and the socket is closed.
            if (m_retryTimes > 0)
            {
                m_connStatus        = ConnectionStatus.ReConnSuccess;
                RetryConnect();
                m_retryTimes--;
            }
            else
            {
                m_connStatus        = ConnectionStatus.ConnFailure;
                if (m_connetCallback != null)
                {
                    m_connetCallback((int)m_connStatus);
                }
                CloseConnect(true);
                NetState            = ENetStateType.DisConnected;
            }
        }
    }

    private void RetryConnect()
    {
        // Reuses the stored address and port and keeps the callback, unlike ConnectServer.
        CloseConnect(false);
        GameSystem.EventMgr.TriggerEvent(new GameEvent(EEventType.Reconnecting));
        ServerConnecting();    
    }
}
