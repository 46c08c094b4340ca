using UnityEngine;
using LitJson;

/// <summary>
/// Game-wide settings read from Resources/setting.json, and the gift box badge count.
/// </summary>
public class Global
{
    private static Global _instance = null;
    public static Global instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new Global();
            }
            return _instance;
        }
    }

    /// <summary>
    /// The gift box is kept on this device instead of the server.
    /// </summary>
    public bool isNoneNetworkMode;
    public string server_url;
    public int giftBoxCount;

    private Global()
    {
        JsonData setting = JsonIO.getTextToJsonData(Resources.Load<TextAsset>("setting").text);
        isNoneNetworkMode = JsonIO.getBoolValue(setting, "none_network_mode", false);
        server_url = JsonIO.getStringValue(setting, "server_url", "http://127.0.0.1:8300/");
    }
}
