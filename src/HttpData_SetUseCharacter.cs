/*
 * Parses the reply's "character_id"; an absent or non-number value gives 0.
 */
using LitJson;

public class HttpData_SetUseCharacter : IData
{
    public int character_id;

    public void parse(JsonData jsonData)
    {
        character_id = JsonIO.getIntValue(jsonData, "character_id", 0);
    }
}
