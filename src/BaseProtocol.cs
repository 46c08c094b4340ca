using LitJson;

/// <summary>
/// A protocol of the game server: one instance per protocol keeps the caller's result action and
/// the last reply's data.
/// </summary>
public class BaseProtocol<T, TData> where T : BaseProtocol<T, TData>, new() where TData : IData, new()
{
    private static T instance = null;

    public bool m_async;
    public System.Action<object, string> m_resultAction;
    public TData m_data;

    public static T GetInstance()
    {
        if (instance == null)
        {
            instance = new T();
        }
        return instance;
    }

    /// <summary>
    /// A request for server_url + name with param (or an empty object) as the JSON body. A reply is
    /// parsed into a new m_data and handed to receive and the result action; a failed request or a
    /// reply with an "error" key gives the result action only the message.
    /// </summary>
    protected WWWRequest BaseRequest(string name, System.Action<JsonData> receive, JsonData param)
    {
        return new WWWRequest(Global.instance.server_url + name, param != null ? param.ToJson() : "{}", www =>
        {
            JsonData reply = JsonIO.getTextToJsonData(www.text);
            string error = reply == null ? (www.error != null ? www.error : "no reply") : JsonIO.getStringValue(reply, "error", www.error);
            if (error != null)
            {
                m_resultAction(null, error);
                return;
            }
            m_data = new TData();
            m_data.parse(reply);
            receive(reply);
            m_resultAction(m_data, null);
        });
    }
}
