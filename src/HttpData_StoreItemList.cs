/*
 * Builds the store's hero entries from the "store_characters" array, one HttpData_StoreItem per
 * element in order; null input or an absent array leaves the list empty.
 */
using System.Collections.Generic;
using LitJson;

public class HttpData_StoreItemList
{
    public List<HttpData_StoreItem> store_characters = new List<HttpData_StoreItem>();

    public HttpData_StoreItemList(JsonData jsonData)
    {
        JsonData characters = JsonIO.getJsonData(jsonData, "store_characters");
        for (int i = 0; characters != null && i < characters.Count; ++i)
        {
            store_characters.Add(new HttpData_StoreItem(characters[i]));
        }
    }
}
