/// <summary>
/// A ticket count; it has no Save, so it lasts until the program ends.
/// </summary>
public class UserTicket
{
    private int count;

    public void SetCount(int _count)
    {
        count = _count;
    }

    public int GetCount()
    {
        return count;
    }
}
