/*
 * Holds the chosen character id and a list of character records, and moves them to and from a JSON
 * object. ToJson writes two properties into an object the caller has already opened. FromJson
 * reads the same keys back and fills the list through parse.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class CharacterList
{
    public int use_character_id;
    public List<HttpData_Character> character_list;
    public CharacterList()
    {
        character_list = new List<HttpData_Character>();
    }

    /// <summary>
    /// Appends one record per array element without clearing the list first, so entries already
    /// present stay.
    /// </summary>
    public void parse(JsonData jsonDataArray)
    {
        for (int index = 0; index < jsonDataArray.Count; ++index)
        {
            JsonData jsonData = jsonDataArray[index];
            character_list.Add(new HttpData_Character(jsonData));
        }
    }

    public void ToJson(JsonWriter writer)
    {
        writer.WritePropertyName("use_character_id");
        writer.Write(use_character_id);

        writer.WritePropertyName("characters");
    
        writer.WriteArrayStart();
        for(int index = 0; index < character_list.Count; ++index)
        {
            character_list[index].ToJson(writer);
        }
        writer.WriteArrayEnd();
    }

    public void FromJson(JsonData jsonData)
    {
        use_character_id = JsonIO.getIntValue(jsonData, "use_character_id", 1);
        if (jsonData.Keys.Contains("characters") && jsonData["characters"] != null)
        {
            parse(jsonData["characters"]);
        }
    }
}
