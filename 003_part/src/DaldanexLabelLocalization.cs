/*
 * Holds the active language and a table from original text to translated text, built by reflection
 * over types in this class's own assembly. The static constructor reads the language from
 * PlayerPrefs, or derives it from the system language. Every assignment to LANGUAGE reloads the
 * table, saves the choice and tells the label manager to refresh all registered labels.
 * GetTranslageText is the forward lookup that labels use, falling back to its input. GetOriginText
 * searches the values in reverse.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class DaldanexLabelLocalization
{
    /// <summary>
    /// The assembly searched for translation tables is the one containing this class.
    /// </summary>
    public static string DataDllName = typeof(DaldanexLabelLocalization).Assembly.GetName().Name;
    private static LANGUAGE m_language = LANGUAGE.NONE;

    public static LANGUAGE LANGUAGE
    {
        get { return m_language; }
        // The order matters: the table is rebuilt before labels are notified, so their
        // re-translation sees the new language.
        set {
            m_language = value;
            LoadFile();
            Debugger.LogWarning("[lin]Save Language Setting:{0}", m_language);
            PlayerPrefs.SetInt("LANGUAGE", (int)m_language);
            Singleton<DaldanexLabelManager>.Instance.OnLanguageChange();
        }
    }

    /// <summary>
    /// NONE yields an empty string. Any value not listed falls back to the Simplified Chinese name.
    /// </summary>
    public static string language_str
    {
        get {
            string lang = string.Empty;
            switch (LANGUAGE)
            {
                case LANGUAGE.SIMPLIFIED_CHINESE :
                    lang = "简体中文";
                    break;
                case LANGUAGE.TRADITIONAL_CHINESE :
                    lang = "繁体中文";
                    break;
                case LANGUAGE.ENGLISH :
                    lang = "ENGLISH";
                    break;
                case LANGUAGE.JAPANESE :
                    lang = "日本語";
                    break;
                case LANGUAGE.NONE :
                    break;
                default :
                    lang = "简体中文";
                    break;
            }
            return lang;
        }
    }

    private static Dictionary<string, string> translation = new Dictionary<string, string>();

    /// <summary>
    /// The stored int, or -1 when nothing is saved, is cast to the enum. Only a result equal to
    /// NONE falls back to the system language, and an unmatched system language becomes Simplified
    /// Chinese.
    /// </summary>
    static DaldanexLabelLocalization()
    {
        LANGUAGE lang = (LANGUAGE)PlayerPrefs.GetInt("LANGUAGE", -1);
        if (lang == LANGUAGE.NONE)
        {
            SystemLanguage systemLang = Application.systemLanguage;
            Debugger.LogWarning("[lin]Current SystemLanguage:{0}", systemLang);
            switch (systemLang)
            {
                case SystemLanguage.Chinese :
                case SystemLanguage.ChineseSimplified :
                    lang = LANGUAGE.SIMPLIFIED_CHINESE;
                    break;
                case SystemLanguage.ChineseTraditional :
                    lang = LANGUAGE.TRADITIONAL_CHINESE;
                    break;
                case SystemLanguage.English :
                    lang = LANGUAGE.ENGLISH;
                    break;
                case SystemLanguage.Japanese :
                    lang = LANGUAGE.JAPANESE;
                    break;
                default :
                    lang = LANGUAGE.SIMPLIFIED_CHINESE;
                    break;
            }
        }
        Debugger.LogWarning("[lin]Load Language Setting:{0}", lang);
        // Assigning through the property, not the field, is what loads the table and saves the
        // setting.
        LANGUAGE = lang;
    }

    /// <summary>
    /// Clears and refills the table from every type whose name contains the prefix but not the
    /// "_DATA" marker.
    /// </summary>
    private static void LoadFile() {
        translation.Clear();

        string DefineTypePrefix = "DICT_Z_LANGUAGE_";
        string DefineTypeExclude = "_DATA";
        List<string> typeNames = new List<string>();
        typeNames.Clear();
        Assembly assembly = Assembly.Load(DataDllName);
        Type[] types = assembly.GetTypes();
        foreach (Type type in types) {
            if (!string.IsNullOrEmpty(DefineTypePrefix) && type.ToString().Contains(DefineTypePrefix) && !type.ToString().Contains(DefineTypeExclude)) {
                typeNames.Add(type.ToString());
            }
        }
        string messages = "[lin]翻译内容重复:\n";
        foreach (var typeName in typeNames)
        {
            // Builds an assembly-qualified name so Type.GetType can resolve the type in that
            // assembly.
            string strType = string.Format("{0},{1}", typeName, DataDllName);
            System.Type type = System.Type.GetType(strType);
            if (type == null)
            {
                Debugger.LogError("[lin]翻译获取类型失败：{0} ", strType);
                continue;
            }
            // Each table type must expose a public static field named Para that is enumerable.
            // Each row is read through its Value property.
            object item = type.GetField("Para", BindingFlags.Static | BindingFlags.Public).GetValue(type);
            if (item == null)
            {
                Debugger.LogError("[lin]翻译获取Para失败：{0} ", strType);
                continue;
            }
            foreach (object row in item as IEnumerable)
            {
                object rowInfo = row.GetType().GetProperty("Value").GetValue(row, null);
                if (rowInfo == null) {
                    Debugger.LogError("[lin]获取 {0}.Para.Value失败:", row.ToString());
                    continue;
                }

                // The NAME property of the row value is the lookup key, i.e. the text as written
                // in the UI.
                object origin = rowInfo.GetType().GetProperty("NAME").GetValue(rowInfo, null);
                string key = origin.ToString();

                //处理文本内容
                object value = null;
                // The column is chosen by the enum name of the current language. If the row type
                // has no such property, the key itself is used as the translation.
                var lan = rowInfo.GetType().GetProperty(LANGUAGE.ToString());
                if (lan != null)
                {
                    value = lan.GetValue(rowInfo, null);
                }
                else //默认使用原文
                {
                    value = key;
                }

                // On a duplicate key, an existing empty translation is replaced and a non-empty
                // one is kept. In the second case the key is added to the duplicates message.
                if (translation.ContainsKey(key))
                {
                    string tranValue = string.Empty;
                    bool isSuccess = translation.TryGetValue(key, out tranValue);
                    if (isSuccess)
                    {
                        if (string.IsNullOrEmpty(tranValue))
                        {
                            translation[key] = value.ToString();
                        }
                        else
                        {
                            messages += key + ", ";
                        }
                    }
                }
                else
                {
                    translation.Add(key, value.ToString());
                }
            }
        }
        // This message is logged on every load, even when no duplicates were found.
        Debugger.LogWarning(messages);
    }

    /// <summary>
    /// Returns the input unchanged when it is null or empty, not in the table, or mapped to an
    /// empty string.
    /// </summary>
    public static string GetTranslageText(string originText) {
        if (string.IsNullOrEmpty(originText))
        {
            return originText;
        }

        string translageText = string.Empty;
        if (!translation.TryGetValue(originText, out translageText))
        {
            return originText;
        }

        if (string.IsNullOrEmpty(translageText))
        {
            return originText;
        }

        return translageText;
    }

    /// <summary>
    /// The reverse lookup scans all values linearly. When several keys share a translation, the
    /// first match in enumeration order wins.
    /// </summary>
    public static string GetOriginText(string targetText) {
        if (!translation.ContainsValue(targetText))
        {
            Debugger.LogWarning("[lin]Translation not found origin text:{0}", targetText);
            return targetText;
        }

        var result = translation.FirstOrDefault((temp) => { return temp.Value.Equals(targetText); });
        if (string.IsNullOrEmpty(result.Key))
        {
            Debugger.LogWarning("[lin]Translation origin text is null or empty:{0}", targetText);
            return targetText;
        }

        return result.Key;
    }
}
