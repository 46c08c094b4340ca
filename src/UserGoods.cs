/// <summary>
/// One saved amount (fish, gem or upgrade material), kept under "user_data" and its tag.
/// </summary>
public class UserGoods
{
    private string tag;
    private int amount;

    public UserGoods(string _tag)
    {
        tag = _tag;
        amount = Util.ES2Load<int>("user_data", tag);
    }

    public void SetAmount(int _amount)
    {
        amount = _amount;
    }

    public int GetAmount()
    {
        return amount;
    }

    public void Save()
    {
        Util.ES2Save("user_data", tag, amount);
    }
}
