using UnityEngine;
using LitJson;

/// <summary>
/// Game-wide settings read from Resources/setting.json, the gift box badge count and the hero in
/// use.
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

    /// <summary>
    /// The hero in use, as the saved character list holds it.
    /// </summary>
    public DataType.HeroType characterType
    {
        get { return (DataType.HeroType)DataManager.instance.userData.myInfo.characters.use_character_id; }
        set { DataManager.instance.userData.myInfo.characters.use_character_id = (int)value; }
    }

    private Global()
    {
        JsonData setting = JsonIO.getTextToJsonData(Resources.Load<TextAsset>("setting").text);
        isNoneNetworkMode = JsonIO.getBoolValue(setting, "none_network_mode", false);
        server_url = JsonIO.getStringValue(setting, "server_url", "http://127.0.0.1:8300/");
    }

    public Sprite GetCharacterSprite(int type)
    {
        return Resources.Load<Sprite>("Character/" + (DataType.HeroType)type);
    }
}
