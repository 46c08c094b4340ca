using LitJson;

/// <summary>
/// One store entry: value is the hero id it sells.
/// </summary>
public class HttpData_StoreItem
{
    public int value;
    public int price_value;

    public HttpData_StoreItem(JsonData jsonData)
    {
        value = JsonIO.getIntValue(jsonData, "value", 0);
        price_value = JsonIO.getIntValue(jsonData, "price_value", 0);
    }
}
