/*
 * Holds the player's costume cards and moves them to and from JSON. ToJson writes them as an array
 * under "customizing_cards" inside an object the caller has already opened, and FromJson reads
 * that same key back by appending each element as a new HttpData_Costume.
 */
using System.Collections.Generic;
using LitJson;

/// <summary>
/// The player's costume cards, saved under "customizing_cards".
/// </summary>
public class CostumeList
{
    /// <summary>
    /// Starts empty and is filled only by parse_array, so a fresh instance that never sees the key
    /// stays an empty list rather than null.
    /// </summary>
    public List<HttpData_Costume> costume_list;

    public CostumeList()
    {
        costume_list = new List<HttpData_Costume>();
    }

    /// <summary>
    /// Appends to the existing list, as CharacterList.parse does.
    /// </summary>
    public void parse_array(JsonData jsonDataArray)
    {
        // Calling this or FromJson twice on one instance adds every card twice, because nothing
        // clears the list first.
        for (int index = 0; index < jsonDataArray.Count; ++index)
        {
            costume_list.Add(new HttpData_Costume(jsonDataArray[index]));
        }
    }

    public void ToJson(JsonWriter writer)
    {
        // Writes only a property and its array, so the caller must have started the enclosing
        // object and must close it afterwards.
        writer.WritePropertyName("customizing_cards");
        writer.WriteArrayStart();
        for (int index = 0; index < costume_list.Count; ++index)
        {
            costume_list[index].ToJson(writer);
        }
        writer.WriteArrayEnd();
    }

    public void FromJson(JsonData jsonData)
    {
        // A missing key or a null value leaves the list as it was, so an older save without
        // costumes still loads.
        if (jsonData.Keys.Contains("customizing_cards") && jsonData["customizing_cards"] != null)
        {
            parse_array(jsonData["customizing_cards"]);
        }
    }
}
