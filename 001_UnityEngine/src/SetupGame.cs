using UnityEngine;

/// <summary>
/// The scene object the WebSocket connection hands its socket to. The socket connects itself when
/// it is made, so there is nothing more to start.
/// </summary>
public class SetupGame : MonoBehaviour
{
    public void StartWebSocket(WebSocket webSocket)
    {
    }
}
