/// <summary>
/// The player's level record, saved under "user_data"/"account_level".
/// </summary>
public class UserAccountLevel
{
    public int level;
    public int exp;
    public int max_exp;

    public UserAccountLevel()
    {
        // With nothing saved this is null, and level, exp and max_exp stay 0. A saved array is
        // read as level, exp and max_exp, the order Save writes them, and a shorter array throws.
        int[] values = Util.ES2Load<int[]>("user_data", "account_level");
        if (values != null)
        {
            SetValues(values[0], values[1], values[2]);
        }
    }

    public void SetValues(int _level, int _exp, int _max_exp)
    {
        level = _level;
        exp = _exp;
        max_exp = _max_exp;
    }

    public void Save()
    {
        Util.ES2Save("user_data", "account_level", new int[] { level, exp, max_exp });
    }
}
