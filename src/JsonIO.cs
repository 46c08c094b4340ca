using LitJson;

/// <summary>
/// Reads values out of parsed JSON with a default for absent or null keys.
/// </summary>
public static class JsonIO
{
    public static string getStringValue(JsonData jsonData, string key, string defaultValue)
    {
        JsonData value = getJsonData(jsonData, key);
        return value == null ? defaultValue : value.ToString();
    }

    /// <summary>
    /// A number may come as int, long or double; anything else gives the default.
    /// </summary>
    public static int getIntValue(JsonData jsonData, string key, int defaultValue)
    {
        JsonData value = getJsonData(jsonData, key);
        if (value == null)
        {
            return defaultValue;
        }
        if (value.IsInt)
        {
            return (int)value;
        }
        if (value.IsLong)
        {
            return (int)(long)value;
        }
        if (value.IsDouble)
        {
            return (int)(double)value;
        }
        return defaultValue;
    }

    public static bool getBoolValue(JsonData jsonData, string key, bool defaultValue)
    {
        JsonData value = getJsonData(jsonData, key);
        return value != null && value.IsBoolean ? (bool)value : defaultValue;
    }

    /// <summary>
    /// Null when the key is absent or its value is null.
    /// </summary>
    public static JsonData getJsonData(JsonData jsonData, string key)
    {
        if (jsonData == null || jsonData.Keys.Contains(key) == false)
        {
            return null;
        }
        return jsonData[key];
    }

    /// <summary>
    /// Null for empty text or text that is not JSON.
    /// </summary>
    public static JsonData getTextToJsonData(string text)
    {
        if (string.IsNullOrEmpty(text))
        {
            return null;
        }
        try
        {
            return JsonMapper.ToObject(text);
        }
        catch (JsonException)
        {
            return null;
        }
    }

    /// <summary>
    /// Like getTextToJsonData, but an empty object instead of null, so a first run loads nothing.
    /// </summary>
    public static JsonData StringToJson(string text)
    {
        JsonData jsonData = getTextToJsonData(text);
        return jsonData != null ? jsonData : JsonMapper.ToObject("{}");
    }

    public static void WriteKeyValue(JsonWriter writer, string key, int value)
    {
        writer.WritePropertyName(key);
        writer.Write(value);
    }
}
