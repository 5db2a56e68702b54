using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The check of player-given names against the words not allowed in them: the text asset "WordFilter"
/// (one word a line), read once. Without that asset no word is refused.
/// </summary>
public class WordFilter : Singleton<WordFilter>
{
    List<string> m_words;

    /// <summary>
    /// True when the text holds one of the words (case ignored).
    /// </summary>
    public bool CheckWords(string text)
    {
        if (m_words == null)
        {
            m_words = new List<string>();
            TextAsset asset = Resources.Load<TextAsset>("WordFilter");
            if (asset != null)
            {
                foreach (string line in asset.text.Split('\n'))
                {
                    string word = line.Trim();
                    if (word.Length > 0)
                    {
                        m_words.Add(word);
                    }
                }
            }
        }
        if (string.IsNullOrEmpty(text))
        {
            return false;
        }
        foreach (string word in m_words)
        {
            if (text.IndexOf(word, System.StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return true;
            }
        }
        return false;
    }
}
