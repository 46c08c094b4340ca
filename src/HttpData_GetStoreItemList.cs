/*
 * Parses a store reply into a store list; an absent "store_item_list" gives an empty list.
 */
using LitJson;

public class HttpData_GetStoreItemList : IData
{
    public HttpData_StoreItemList store_item_list;

    public void parse(JsonData jsonData)
    {
        store_item_list = new HttpData_StoreItemList(JsonIO.getJsonData(jsonData, "store_item_list"));
    }
}
