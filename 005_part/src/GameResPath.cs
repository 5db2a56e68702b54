/*
 * Holds asset path constants: relative paths under a Resources folder, plus absolute directories
 * built at run time by putting Application.dataPath and "/Resources/" in front of them.
 */
using UnityEngine;

/// <summary>
/// 资源路径
/// </summary>
public class GameResPath
{ 
    // 相对路径 ----------------------------------

    public const string m_birdModelPath = "Skills/Model/meshes/pets/birds/";
    public const string m_birdAnim = "Skills/Model/meshes/pets/birds/p_ba_001/";

    public const string m_pigModelPath = "Skills/Model/meshes/pets/pigs/";
    public const string m_pigAnim = "Skills/Model/meshes/pets/pigs/p_da_001/";

    public const string m_effectResPath = "Skills/Model/Effects/";
    public const string m_skillFilePath = "Skills/SkillData/";
    public const string m_buffFilePath = "Skills/BuffData/";

    public const string m_filePostFix = ".bytes";

    // 绝对路径 ----------------------------------

    public static string m_birdModelDir
    {
        get
        {
            // This is the same directory as m_birdModelPath, written out in full rather than built
            // from the constant.
            return Application.dataPath + "/Resources/Skills/Model/meshes/pets/birds/";
        }
    }

    public static string m_birdAnimDir
    {
        get
        {
            // Unlike m_birdAnim, the result ends in "p_ba_001" with no trailing slash;
            // m_pigAnimDir follows the same pattern.
            return string.Format("{0}/Resources/{1}{2}", Application.dataPath, m_birdModelPath, "p_ba_001");
        }
    }

    public static string m_pigAnimDir
    {
        get
        {
            return string.Format("{0}/Resources/{1}{2}", Application.dataPath, m_pigModelPath, "p_da_001");
        }
    }

    public static string m_skillFileDir
    {
        get
        {
            return string.Format("{0}/Resources/{1}", Application.dataPath, m_skillFilePath);
        }
    }

    /// <summary>
    /// 技能文件路径
    /// </summary>
    public static string m_skillFile
    {
        get
        {
            // This returns a composite format string, not a finished path: the caller fills {0}
            // with string.Format, so a name X gives <dataPath>/Resources/Skills/SkillData/X.bytes.
            return m_skillFileDir + "{0}" + m_filePostFix;
        }
    }

    public static string m_buffFileDir
    {
        get
        {
            return string.Format("{0}/Resources/{1}", Application.dataPath, m_buffFilePath);
        }
    }

    public static string m_buffFile
    {
        get
        {
            // Same pattern as m_skillFile, under Skills/BuffData/.
            return m_buffFileDir + "{0}" + m_filePostFix;
        }
    }
}
