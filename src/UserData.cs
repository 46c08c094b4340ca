/// <summary>
/// The player's data: the saved profile, the gift box and the saved stores that parts of the
/// profile push their values into.
/// </summary>
public class UserData
{
    public string nick_name;
    public MyInfo myInfo;
    public PostBox postBox;

    public UserAccountLevel account_level;
    public UserHeart heart;
    public UserGoods fish;
    public UserGoods gem;
    public UserGoods upgrade_material;
    public UserTicket ticket_C;
    public UserTicket ticket_R;
    public UserItemInven itemInven;

    public CharacterInven characterInven;
    public CostumeInven costumeInven;

    public UserData()
    {
        myInfo = new MyInfo();
        postBox = new PostBox();

        account_level = new UserAccountLevel();
        heart = new UserHeart();
        fish = new UserGoods("fish");
        gem = new UserGoods("gem");
        upgrade_material = new UserGoods("upgrade_material");
        ticket_C = new UserTicket();
        ticket_R = new UserTicket();
        itemInven = new UserItemInven();

        characterInven = new CharacterInven();
        costumeInven = new CostumeInven();
    }

    /// <summary>
    /// Adds a gift's count to its store and saves that store. Costumes, random boxes and heroes have
    /// no store here: the server's open-gift reply grants them.
    /// </summary>
    public void ApplyItem(PostData post)
    {
        switch (post.item_type)
        {
            case DataType.Item.HEART:
                heart.SetCurCount(heart.GetCurCount() + post.count);
                heart.Save();
                break;
            case DataType.Item.FISH:
                AddAmount(fish, post.count);
                break;
            case DataType.Item.UPGRADE_MATERIAL:
                AddAmount(upgrade_material, post.count);
                break;
            case DataType.Item.GEM:
                AddAmount(gem, post.count);
                break;
            case DataType.Item.GAME_ITEM_GOLD_HEART:
            case DataType.Item.GAME_ITEM_BARRIER:
            case DataType.Item.GAME_ITEM_MAGNET:
            case DataType.Item.GAME_ITEM_TIME_ADD:
                GameItemManager.TYPE type = (GameItemManager.TYPE)(post.item_type - DataType.Item.GAME_ITEM_GOLD_HEART);
                itemInven.SetCount(type, itemInven.GetCount(type) + post.count);
                itemInven.Save();
                break;
            case DataType.Item.TICKET_RACE:
                ticket_R.SetCount(ticket_R.GetCount() + post.count);
                break;
            case DataType.Item.TICKET_CHALLENGE:
                ticket_C.SetCount(ticket_C.GetCount() + post.count);
                break;
        }
    }

    void AddAmount(UserGoods goods, int count)
    {
        goods.SetAmount(goods.GetAmount() + count);
        goods.Save();
    }
}
