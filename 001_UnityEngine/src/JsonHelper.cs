/*
 * Wraps a JSON object decoded into a dictionary and returns its values as strings by key.
 */
using System.Collections.Generic;

public class JsonHelper
{
    private Dictionary<string, object> m_dict;

    public JsonHelper(string json)
    {
        // An empty string leaves m_dict empty, so DecodeElement logs and returns null.
        if (string.IsNullOrEmpty(json))
        {
            m_dict = new Dictionary<string, object>();
            return;
        }

        m_dict = Singleton<JsonSerialize>.Instance.DecodeJsonToDict(json);
    }

    /// <summary>
    /// Logs an error and returns null when the key is missing or its value is null or prints as
    /// empty. Otherwise it returns the value's ToString, so numbers come back as text.
    /// </summary>
    public string DecodeElement(string key)
    {
        object result = null;
        if (!m_dict.TryGetValue(key, out result))
        {
            Debugger.LogError("[selranor] key {0} is not exist", key);
            return null;
        }

        if (result == null || string.IsNullOrEmpty(result.ToString()))
        {
            Debugger.LogError("value is null or empty! key = {0}", key);
            return null;
        }

        return result.ToString();
    }
}
