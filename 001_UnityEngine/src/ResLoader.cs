using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Loads an asset by its Resources path. A clip that is missing (art is an engine asset) is a blank placeholder
/// clip of one second named after it, the same one at each load of the path, so that events added to it are played.
/// </summary>
public static class ResLoader
{
    static readonly Dictionary<string, AnimationClip> s_blankClips = new Dictionary<string, AnimationClip>();

    public static T Load<T>(string path) where T : Object
    {
        T asset = Resources.Load<T>(path);
        if (asset == null && typeof(T) == typeof(AnimationClip))
        {
            AnimationClip clip;
            if (!s_blankClips.TryGetValue(path, out clip))
            {
                s_blankClips[path] = clip = new AnimationClip { name = System.IO.Path.GetFileName(path), length = 1f };
            }
            asset = clip as T;
        }
        return asset;
    }
}
