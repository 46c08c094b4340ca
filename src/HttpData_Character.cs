using LitJson;

/// <summary>
/// One owned hero: its type id, level and the key of the costume it wears (0 for none).
/// </summary>
public class HttpData_Character
{
    public int character_id;
    public int level;
    public int customizing_key;

    public HttpData_Character(JsonData jsonData)
    {
        character_id = JsonIO.getIntValue(jsonData, "character_id", 0);
        level = JsonIO.getIntValue(jsonData, "level", 0);
        customizing_key = JsonIO.getIntValue(jsonData, "customizing_key", 0);
    }

    public void ToJson(JsonWriter writer)
    {
        writer.WriteObjectStart();
        JsonIO.WriteKeyValue(writer, "character_id", character_id);
        JsonIO.WriteKeyValue(writer, "level", level);
        JsonIO.WriteKeyValue(writer, "customizing_key", customizing_key);
        writer.WriteObjectEnd();
    }
}
