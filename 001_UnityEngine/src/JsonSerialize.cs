using System.Collections.Generic;
using System.Text.Json;

/// <summary>
/// Reads a JSON text into plain values: an object becomes a Dictionary&lt;string, object&gt;, an array a
/// List&lt;object&gt;, a number a long (or a double when it has a fraction), a string a string, true/false a bool.
/// </summary>
public class JsonSerialize
{
    /// <summary>
    /// Returns null when the text is not a JSON object.
    /// </summary>
    public Dictionary<string, object> DecodeJsonToDict(string json)
    {
        try
        {
            using (JsonDocument doc = JsonDocument.Parse(json))
            {
                return Decode(doc.RootElement) as Dictionary<string, object>;
            }
        }
        catch (JsonException e)
        {
            Debugger.LogError("[dev] json decode failed: {0}", e.Message);
            return null;
        }
    }

    object Decode(JsonElement element)
    {
        switch (element.ValueKind)
        {
            case JsonValueKind.Object:
                Dictionary<string, object> dict = new Dictionary<string, object>();
                foreach (JsonProperty property in element.EnumerateObject())
                {
                    dict[property.Name] = Decode(property.Value);
                }
                return dict;
            case JsonValueKind.Array:
                List<object> list = new List<object>();
                foreach (JsonElement item in element.EnumerateArray())
                {
                    list.Add(Decode(item));
                }
                return list;
            case JsonValueKind.String:
                return element.GetString();
            case JsonValueKind.Number:
                long integer;
                if (element.TryGetInt64(out integer))
                {
                    return integer;
                }
                return element.GetDouble();
            case JsonValueKind.True:
                return true;
            case JsonValueKind.False:
                return false;
            default:
                return null;
        }
    }
}
