using System.Collections.Generic;
using csproto;

/// <summary>
/// One connection to the game server. Requests wait in m_CSMsgCToSend for the sender; each Update
/// of a connected connection also keeps it alive with a hello.
/// </summary>
public abstract class NetConnectionBase
{
    protected const int TcpClientReceiveBufferSize = 262144;
    protected const int TcpClientReceiveTimeout = 10000;
    protected const int TcpClientSendBufferSize = 262144;
    protected const int TcpClientSendTimeout = 10000;

    /// <summary>
    /// Seconds of Time.time between two hellos.
    /// </summary>
    const float HelloInterval = 30f;

    float m_lastHelloTime = float.MinValue;

    public List<CSMsgRequest> m_CSMsgCToSend = new List<CSMsgRequest>();

    public ENetStateType NetState { get; set; }

    public ENetConnectType NetType { get; set; }

    public uint MsgSeq { get; protected set; }

    public abstract void SendMsg(CSMsgReqBody msg, int iCmdId, uint iSeqID = 0u);

    public abstract bool IsConnected();

    public abstract void ConnectServer(string ip, int port, ConnectCallBack ConnetCallback);

    public abstract void Disconnect();

    public virtual void Update()
    {
    }

    protected void SendHello()
    {
        if (NetState != ENetStateType.Connected || UnityEngine.Time.time - m_lastHelloTime < HelloInterval)
        {
            return;
        }
        m_lastHelloTime = UnityEngine.Time.time;
        CSMsgReqBody body = new CSMsgReqBody();
        int cmdId = body.Construct(typeof(CSReqHello));
        SendMsg(body, cmdId);
    }
}
