public class GameItemManager
{
    /// <summary>
    /// In the same order as DataType.Item's GAME_ITEM_ members.
    /// </summary>
    public enum TYPE
    {
        GOLD_HEART,
        BARRIER,
        MAGNET,
        TIME_ADD,
    }
}
