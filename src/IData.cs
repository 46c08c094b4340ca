using LitJson;

/// <summary>
/// A protocol's reply data, filled from the server's JSON.
/// </summary>
public interface IData
{
    void parse(JsonData jsonData);
}
