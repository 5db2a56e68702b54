using csproto;

/// <summary>
/// Owns the connection to the game server: connects it, sends requests on it and runs it every
/// frame, which raises the replies as NetEvents.
/// </summary>
public class NetSys : GameSystem
{
    NetConnectionBase m_connection;

    public NetConnectionBase Connection
    {
        get
        {
            return m_connection ?? (m_connection = Singleton<NetConnectionFactory>.Instance.CreateConnection());
        }
    }

    public void ConnectServer(string ip, int port, ConnectCallBack callBack)
    {
        Connection.ConnectServer(ip, port, callBack);
    }

    public void SendMsg(CSMsgReqBody body, int cmdId, uint seq = 0)
    {
        Connection.SendMsg(body, cmdId, seq);
    }

    public void SendMsg(CSMsgReqBody body, CSProtocalDef cmdId)
    {
        SendMsg(body, (int)cmdId);
    }

    public override void SysUpdate()
    {
        base.SysUpdate();
        if (m_connection != null)
        {
            m_connection.Update();
        }
    }
}
