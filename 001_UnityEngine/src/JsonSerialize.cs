using System.Collections.Generic;
using System.Text.Json;

/// <summary>
/// Reads a JSON object into name -> value (JsonHelper); a value's ToString is its text (a string without
/// its quotes, a number as written).
/// </summary>
public class JsonSerialize : Singleton<JsonSerialize>
{
    public Dictionary<string, object> DecodeJsonToDict(string json)
    {
        return JsonSerializer.Deserialize<Dictionary<string, object>>(json);
    }
}
