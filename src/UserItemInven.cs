/// <summary>
/// Game item counts by GameItemManager.TYPE, saved under "user_data"/"item_inven".
/// </summary>
public class UserItemInven
{
    private int[] counts;

    public UserItemInven()
    {
        counts = Util.ES2Load<int[]>("user_data", "item_inven");
        // With nothing saved, there is one zero count per TYPE member, so a TYPE's int value is
        // its index. A saved array is used as it is, whatever its length, and GetCount or SetCount
        // on an index past its end throws.
        if (counts == null)
        {
            counts = new int[System.Enum.GetValues(typeof(GameItemManager.TYPE)).Length];
        }
    }

    public void SetCount(GameItemManager.TYPE type, int count)
    {
        counts[(int)type] = count;
    }

    public int GetCount(GameItemManager.TYPE type)
    {
        return counts[(int)type];
    }

    public void Save()
    {
        Util.ES2Save("user_data", "item_inven", counts);
    }
}
