using System.Net;
using System.Net.Sockets;

public static class Network
{
    /// <summary>
    /// The address to dial for a host and its family: an IP as it is, a name by its first address.
    /// </summary>
    public static void GetIPType(string host, out string ip, out AddressFamily family)
    {
        IPAddress address;
        if (!IPAddress.TryParse(host, out address))
        {
            address = Dns.GetHostAddresses(host)[0];
        }
        ip = address.ToString();
        family = address.AddressFamily;
    }
}
