using System.Collections.Generic;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads a screen of the code-puzzle version: its main scene, then the scenes laid over it. The loads finish on
/// later frames, one after another, each raising SceneManager.sceneLoaded, so a caller may subscribe after the
/// call.
/// </summary>
public class SceneController : Singleton<SceneController>
{
    /// <summary>
    /// The main scene loads in the given mode (Single replaces the scenes now loaded), the sub-levels additively
    /// in list order. The fade times are those of the screen change; no fade is drawn here.
    /// </summary>
    public void LoadLevel(string levelName, LoadSceneMode mode, List<string> subLevels, float fadeOutTime = 0f, float fadeInTime = 0f)
    {
        Debugger.Log("[dev] load level {0} with {1} sub-levels", levelName, subLevels == null ? 0 : subLevels.Count);
        SceneManager.LoadSceneAsync(levelName, mode);
        if (subLevels != null)
        {
            foreach (string subLevel in subLevels)
            {
                SceneManager.LoadSceneAsync(subLevel, LoadSceneMode.Additive);
            }
        }
    }
}
