/// <summary>
/// Values the server sets for the game.
/// </summary>
public class ServerData
{
    public int adsPopupIntervalMinute;
}
