/// <summary>
/// The connection's events, as the network screen hears them.
/// </summary>
public static class EvtNet
{
    public const int Disconnect = (int)EEventType.Net_Disconnected;
    public const int Connecting = (int)EEventType.Net_Connecting;
    public const int Connected = (int)EEventType.Net_Connected;
}
