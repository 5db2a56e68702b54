/*
 * Helpers on one shared instance: the time stamp as text, a server time in seconds as local time,
 * and a named child under a root object.
 */
using System;
using UnityEngine;

public class Utility : Singleton<Utility>
{
    public string GetTimeStamp()
    {
        return TimeHelper.GetTimeStamp().ToString();
    }

    /// <summary>
    /// The server's time, seconds since 1970 UTC, as local time.
    /// </summary>
    public DateTime ServerTimeToLocalTime(uint serverTime)
    {
        // The epoch is built as UTC, so ToLocalTime shifts the result by the device's own offset.
        return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(serverTime).ToLocalTime();
    }

    public GameObject GetGameObjectForName(GameObject root, string name)
    {
        Transform child = TransformHelper.FindChildWithName(root.transform, name);
        // When no child matches, the result is null.
        return child == null ? null : child.gameObject;
    }
}
