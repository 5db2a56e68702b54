using UnityEngine;

/// <summary>
/// Loads an asset by its Resources path.
/// </summary>
public static class ResLoader
{
    public static T Load<T>(string path) where T : Object
    {
        return Resources.Load<T>(path);
    }
}
