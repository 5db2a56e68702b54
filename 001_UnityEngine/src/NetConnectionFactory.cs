/// <summary>
/// Creates each network connection as a new NetConnectionCSharp instance.
/// </summary>
public class NetConnectionFactory : Singleton<NetConnectionFactory>
{
    public NetConnectionBase CreateConnection()
    {
        return new NetConnectionCSharp();
    }
}
