using UnityEngine;

/// <summary>
/// Transform look-ups shared by the game's models (bones, sockets).
/// </summary>
public static class TransformHelper
{
    /// <summary>
    /// The first transform named name below parent, searched depth first through every level; null when there is none.
    /// </summary>
    public static Transform FindChildWithName(Transform parent, string name)
    {
        foreach (Transform child in parent)
        {
            if (child.name == name)
            {
                return child;
            }
            Transform found = FindChildWithName(child, name);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }
}
