using System;

/// <summary>
/// The player's hearts: the count, the refill limit and charge time, the next charge and the gold
/// heart turn, saved under "user_data"/"heart".
/// </summary>
public class UserHeart
{
    private int max_count;
    private int charge_seconds;
    private int cur_count;
    private int gold_heart_index;
    private DateTime next_charge_time;

    public UserHeart()
    {
        long[] values = Util.ES2Load<long[]>("user_data", "heart");
        if (values != null)
        {
            max_count = (int)values[0];
            charge_seconds = (int)values[1];
            cur_count = (int)values[2];
            gold_heart_index = (int)values[3];
            next_charge_time = new DateTime(values[4], DateTimeKind.Utc);
        }
    }

    public void SetHeartInfo(int _max_count, int _charge_seconds)
    {
        max_count = _max_count;
        charge_seconds = _charge_seconds;
    }

    public int GetMaxCount()
    {
        return max_count;
    }

    public int GetChargeCoolTime()
    {
        return charge_seconds;
    }

    public void SetCurCount(int count)
    {
        cur_count = count;
    }

    public int GetCurCount()
    {
        return cur_count;
    }

    /// <summary>
    /// The next heart comes that many seconds from now.
    /// </summary>
    public void SetNextChargeTime(int seconds)
    {
        next_charge_time = DateTime.UtcNow.AddSeconds(seconds);
    }

    public void SetGoldHeartIndex(int index)
    {
        gold_heart_index = index;
    }

    public void Save()
    {
        Util.ES2Save("user_data", "heart", new long[] { max_count, charge_seconds, cur_count, gold_heart_index, next_charge_time.Ticks });
    }
}
