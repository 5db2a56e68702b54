/*
 * Keeps shared resource paths and the tips scene name in one singleton. The constructor builds the
 * story-level path under Application.dataPath, and both the custom-map path and the capture path
 * under Application.persistentDataPath. Read-only properties expose these values.
 */
using UnityEngine;
public class CommonConstant : Singleton<CommonConstant>
{
    private const string m_tipsSceneName = "Tips";

    private string m_myCustomMapPath = string.Empty;
    private string m_myMapCapturePath = string.Empty;
    private string m_storyLevelPath = string.Empty;

    public string TipsSceneName
    {
        get
        {
            return m_tipsSceneName;
        }
    }
    public string MyCustomMapPath
    {
        get
        {
            return m_myCustomMapPath;
        }
    }
    public string CapturePath
    {
        get
        {
            return m_myMapCapturePath;
        }
    }

    public string StoryLevelPath
    {
        get
        {
            return m_storyLevelPath;
        }
    }

    public CommonConstant()
    {
        m_storyLevelPath = Application.dataPath + "/Resources/Levels";
        // This path ends with a slash, so a file name can be appended directly; the story-level
        // path has no trailing slash.
        m_myCustomMapPath = Application.persistentDataPath + "/CustomLevels/MyCustomLevels/";
        m_myMapCapturePath = Application.persistentDataPath + "/CustomLevels/MyCustomLevels/";
    }
}
