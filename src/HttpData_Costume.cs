using LitJson;

/// <summary>
/// One costume card: its key, the hero type it dresses, its level and skin.
/// </summary>
public class HttpData_Costume
{
    public int key;
    public int character_type;
    public int lv;
    public string skin_key;

    /// <summary>
    /// Set at run time by the closet's card list (whether the hero is owned); never saved.
    /// </summary>
    public bool isHasCharacter;

    public HttpData_Costume(JsonData jsonData)
    {
        key = JsonIO.getIntValue(jsonData, "key", 0);
        character_type = JsonIO.getIntValue(jsonData, "character_type", 0);
        lv = JsonIO.getIntValue(jsonData, "lv", 0);
        skin_key = JsonIO.getStringValue(jsonData, "skin_key", null);
    }

    public void ToJson(JsonWriter writer)
    {
        writer.WriteObjectStart();
        JsonIO.WriteKeyValue(writer, "key", key);
        JsonIO.WriteKeyValue(writer, "character_type", character_type);
        JsonIO.WriteKeyValue(writer, "lv", lv);
        writer.WritePropertyName("skin_key");
        writer.Write(skin_key);
        writer.WriteObjectEnd();
    }
}
