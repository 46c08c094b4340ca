/// <summary>
/// Holds the game's data: the player's and the server's.
/// </summary>
public class DataManager
{
    private static DataManager _instance = null;
    public static DataManager instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new DataManager();
            }
            return _instance;
        }
    }

    public UserData userData;
    public ServerData serverData;

    private DataManager()
    {
        userData = new UserData();
        serverData = new ServerData();
    }
}
