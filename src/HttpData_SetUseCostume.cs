/*
 * Parses the reply's "character_type" and "customizing_key"; each value that is absent or not a
 * number becomes 0.
 */
using LitJson;

public class HttpData_SetUseCostume : IData
{
    public int character_type;
    public int customizing_key;

    public void parse(JsonData jsonData)
    {
        character_type = JsonIO.getIntValue(jsonData, "character_type", 0);
        customizing_key = JsonIO.getIntValue(jsonData, "customizing_key", 0);
    }
}
