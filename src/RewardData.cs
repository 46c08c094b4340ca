/// <summary>
/// Holds a reason-type enum whose only member is NONE.
/// </summary>
public class RewardData
{
    public enum REASON_TYPE
    {
        NONE,
    }
}
